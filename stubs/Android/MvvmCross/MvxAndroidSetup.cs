// Stands in for MvvmCross 5's Android setup (MvvmCross.Droid.Platform): MvxAndroidSetup adds
// Android's parts to the platform-neutral MvxSetup (the application context, also as
// IMvxAndroidGlobals, the "Droid" plug-in adaptations, the current top activity, the Android view
// presenter and dispatcher), and MvxAndroidSetupSingleton builds the app's own setup class with the application
// context and runs it once.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.App;
using Android.Content;
using Android.OS;
using MvvmCross.Core.Platform;
using MvvmCross.Core.Views;
using MvvmCross.Droid.Views;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid;
using MvvmCross.Platform.Droid.Platform;
using MvvmCross.Platform.Exceptions;
using MvvmCross.Platform.Plugins;

namespace MvvmCross.Droid.Platform
{
    public abstract class MvxAndroidSetup : MvxSetup, IMvxAndroidGlobals
    {
        protected MvxAndroidSetup(Context applicationContext)
        {
            ApplicationContext = applicationContext;
        }

        public Context ApplicationContext { get; }

        /// <summary>The assemblies whose view classes the presenter looks in.</summary>
        protected virtual IEnumerable<Assembly> AndroidViewAssemblies => new[] { typeof(Activity).Assembly, GetType().Assembly };

        protected override IMvxPluginManager CreatePluginManager() => new MvxPluginManager("Droid");

        protected override void InitializeIoC()
        {
            base.InitializeIoC();
            Mvx.RegisterSingleton<IMvxAndroidGlobals>(this);
            var topActivity = new MvxLifecycleCurrentTopActivity();
            (ApplicationContext as Application)?.RegisterActivityLifecycleCallbacks(topActivity);
            Mvx.RegisterSingleton<IMvxAndroidCurrentTopActivity>(topActivity);
        }

        protected override IMvxAndroidViewPresenter CreateViewPresenter() => new MvxAndroidViewPresenter(AndroidViewAssemblies);

        protected override IMvxViewDispatcher CreateViewDispatcher(IMvxViewPresenter presenter) => new MvxAndroidViewDispatcher(presenter);

        protected override void InitializeViewDispatcher()
        {
            base.InitializeViewDispatcher();
            var presenter = Mvx.Resolve<IMvxViewPresenter>();
            if (presenter is MvxAndroidViewPresenter androidPresenter && androidPresenter.ViewAssemblies == null)
                androidPresenter.ViewAssemblies = AndroidViewAssemblies;
            Mvx.RegisterSingleton((IMvxAndroidViewPresenter)presenter);
        }

        class MvxLifecycleCurrentTopActivity : Java.Lang.Object, IMvxAndroidCurrentTopActivity, Application.IActivityLifecycleCallbacks
        {
            public Activity Activity { get; private set; }

            public void OnActivityCreated(Activity activity, Bundle savedInstanceState) => Activity = activity;
            public void OnActivityResumed(Activity activity) => Activity = activity;
            public void OnActivityStarted(Activity activity) { }
            public void OnActivityPaused(Activity activity) { }
            public void OnActivityStopped(Activity activity) { }
            public void OnActivitySaveInstanceState(Activity activity, Bundle outState) { }

            public void OnActivityDestroyed(Activity activity)
            {
                if (Activity == activity)
                    Activity = null;
            }
        }
    }

    public class MvxAndroidSetupSingleton
    {
        static MvxAndroidSetupSingleton instance;
        static readonly object gate = new object();
        readonly MvxAndroidSetup setup;
        bool initialized;

        MvxAndroidSetupSingleton(MvxAndroidSetup setup)
        {
            this.setup = setup;
        }

        /// <summary>
        /// Creates, on the first call, the app's one MvxAndroidSetup subclass with the application
        /// context.
        /// </summary>
        public static MvxAndroidSetupSingleton EnsureSingletonAvailable(Context applicationContext)
        {
            lock (gate)
                return instance ?? (instance = new MvxAndroidSetupSingleton(CreateSetup(applicationContext)));
        }

        /// <summary>A new process has no setup yet (for a host that launches twice).</summary>
        public static void ResetForNewProcess()
        {
            lock (gate)
                instance = null;
        }

        public void EnsureInitialized()
        {
            lock (gate)
            {
                if (initialized)
                    return;
                initialized = true;
                setup.Initialize();
            }
        }

        static MvxAndroidSetup CreateSetup(Context applicationContext)
        {
            var setupTypes = AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => !a.IsDynamic)
                .SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); } })
                .Where(t => typeof(MvxAndroidSetup).IsAssignableFrom(t) && !t.IsAbstract)
                .ToList();
            if (setupTypes.Count != 1)
                throw new MvxException("Expected one setup class, found {0}", setupTypes.Count);
            return (MvxAndroidSetup)Activator.CreateInstance(setupTypes[0], applicationContext);
        }
    }
}

namespace MvvmCross.Platform.Droid.Platform
{
    public interface IMvxAndroidCurrentTopActivity
    {
        Activity Activity { get; }
    }
}

namespace MvvmCross.Platform.Droid
{
    public interface IMvxAndroidGlobals
    {
        Context ApplicationContext { get; }
    }
}
