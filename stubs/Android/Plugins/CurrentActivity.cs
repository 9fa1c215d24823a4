// Stands in for the Plugin.CurrentActivity package: it follows the application's activity
// lifecycle and keeps the activity that was last created or resumed.
using System;
using Android.App;
using Android.OS;

namespace Plugin.CurrentActivity
{
    public interface ICurrentActivity
    {
        Activity Activity { get; set; }
        void Init(Application application);
    }

    public static class CrossCurrentActivity
    {
        static Lazy<ICurrentActivity> current = new Lazy<ICurrentActivity>(() => new CurrentActivityImplementation());

        public static ICurrentActivity Current => current.Value;

        /// <summary>A new process has no current activity yet (for a host that launches twice).</summary>
        public static void ResetForNewProcess() => current = new Lazy<ICurrentActivity>(() => new CurrentActivityImplementation());
    }

    class CurrentActivityImplementation : Java.Lang.Object, ICurrentActivity, Application.IActivityLifecycleCallbacks
    {
        Application application;

        public Activity Activity { get; set; }

        public void Init(Application application)
        {
            if (this.application == application)
                return;
            this.application?.UnregisterActivityLifecycleCallbacks(this);
            this.application = application;
            application.RegisterActivityLifecycleCallbacks(this);
        }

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
