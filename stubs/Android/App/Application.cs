// Stands in for Android.App.Application of Mono.Android. The application object is the
// application context; it tells the activity lifecycle callbacks registered on it what its
// activities go through (see Activity).
using System;
using System.Collections.Generic;
using Android.Content;
using Android.OS;
using Android.Runtime;

namespace Android.App
{
    public class Application : ContextWrapper
    {
        public interface IActivityLifecycleCallbacks : IJavaObject
        {
            void OnActivityCreated(Activity activity, Bundle savedInstanceState);
            void OnActivityStarted(Activity activity);
            void OnActivityResumed(Activity activity);
            void OnActivityPaused(Activity activity);
            void OnActivityStopped(Activity activity);
            void OnActivitySaveInstanceState(Activity activity, Bundle outState);
            void OnActivityDestroyed(Activity activity);
        }

        readonly List<IActivityLifecycleCallbacks> callbacks = new List<IActivityLifecycleCallbacks>();

        public Application()
        {
            // Context is whichever Application was constructed last, whereas on Android the
            // runtime makes a single application per process and sets it as the context.
            Context = this;
        }

        public Application(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
            Context = this;
        }

        /// <summary>The running application's context.</summary>
        public static Context Context { get; private set; }

        public virtual void OnCreate()
        {
        }

        public virtual void OnTrimMemory(TrimMemory level)
        {
        }

        public void RegisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback)
        {
            lock (callbacks)
                callbacks.Add(callback);
        }

        public void UnregisterActivityLifecycleCallbacks(IActivityLifecycleCallbacks callback)
        {
            lock (callbacks)
                callbacks.Remove(callback);
        }

        internal void Dispatch(Action<IActivityLifecycleCallbacks> call)
        {
            IActivityLifecycleCallbacks[] current;
            lock (callbacks)
                current = callbacks.ToArray();
            foreach (var callback in current)
                call(callback);
        }
    }
}
