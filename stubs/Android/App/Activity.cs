// Stands in for Android.App.Activity of Mono.Android: nothing is drawn. The UI thread is the
// calling thread. The lifecycle methods tell the application's lifecycle callbacks, as Android
// does; Instrumentation is how the host (standing in for Android) drives them.
using System;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
    public class Activity : ContextWrapper
    {
        readonly ViewTree views = new ViewTree();

        public Activity()
        {
        }

        protected Activity(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public Application Application => Application.Context as Application;

        public override Context ApplicationContext => Application.Context ?? this;

        public bool IsFinishing { get; private set; }

        public void RunOnUiThread(Action action) => action();

        public virtual void Finish() => IsFinishing = true;

        public T FindViewById<T>(int id) where T : View => views.Find<T>(this, id);

        protected virtual void OnCreate(Bundle savedInstanceState)
            => Application?.Dispatch(c => c.OnActivityCreated(this, savedInstanceState));

        protected virtual void OnStart() => Application?.Dispatch(c => c.OnActivityStarted(this));

        protected virtual void OnResume() => Application?.Dispatch(c => c.OnActivityResumed(this));

        protected virtual void OnPause() => Application?.Dispatch(c => c.OnActivityPaused(this));

        protected virtual void OnStop() => Application?.Dispatch(c => c.OnActivityStopped(this));

        protected virtual void OnDestroy() => Application?.Dispatch(c => c.OnActivityDestroyed(this));

        internal void PerformCreate(Bundle savedInstanceState) => OnCreate(savedInstanceState);
        internal void PerformStart() => OnStart();
        internal void PerformResume() => OnResume();
        internal void PerformPause() => OnPause();
        internal void PerformStop() => OnStop();
        internal void PerformDestroy() => OnDestroy();
    }

    /// <summary>Drives the application's and activities' lifecycles, in Android's place.</summary>
    public class Instrumentation : Java.Lang.Object
    {
        public void CallApplicationOnCreate(Application app) => app.OnCreate();
        public void CallActivityOnCreate(Activity activity, Bundle icicle) => activity.PerformCreate(icicle);
        public void CallActivityOnStart(Activity activity) => activity.PerformStart();
        public void CallActivityOnResume(Activity activity) => activity.PerformResume();
        public void CallActivityOnPause(Activity activity) => activity.PerformPause();
        public void CallActivityOnStop(Activity activity) => activity.PerformStop();
        public void CallActivityOnDestroy(Activity activity) => activity.PerformDestroy();
    }
}
