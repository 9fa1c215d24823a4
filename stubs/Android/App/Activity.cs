// Stands in for Android.App.Activity of Mono.Android: nothing is drawn. The UI thread is the
// calling thread. The lifecycle methods tell the application's lifecycle callbacks, as Android
// does. Instrumentation and ActivityStack do Android's part: they drive the lifecycles.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Content;
using Android.Content.PM;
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

        public Intent Intent { get; set; }

        public bool IsFinishing { get; private set; }

        /// <summary>True once OnDestroy has run.</summary>
        public bool IsDestroyed { get; private set; }

        /// <summary>True between OnResume and OnPause.</summary>
        public bool Resumed { get; private set; }

        /// <summary>True for the activity at the bottom of the back stack.</summary>
        public bool IsTaskRoot => ActivityStack.IsRoot(this);

        public void RunOnUiThread(Action action) => action();

        public virtual void Finish()
        {
            if (IsFinishing)
                return;
            IsFinishing = true;
            ActivityStack.Finish(this);
        }

        public virtual void OnBackPressed() => Finish();

        /// <summary>A view of the content view under that id, else the one kept for the id (made on first lookup).</summary>
        public T FindViewById<T>(int id) where T : View => ContentView?.FindViewById(id) as T ?? views.Find<T>(this, id);

        public View FindViewById(int id) => ContentView?.FindViewById(id) ?? views.Find<View>(this, id);

        /// <summary>The views of the content view and those kept for ids, with all below them (the host finds what is on the screen so).</summary>
        internal IEnumerable<View> Descendants() => views.All().Prepend(ContentView).Where(v => v != null).SelectMany(v => new[] { v }.Concat(v.Descendants()));

        /// <summary>The view under that id if there is one; none is made.</summary>
        internal View FindExisting(int id) => ContentView?.FindExisting(id) ?? views.Get(id);

        public Window Window { get; } = new Window();

        public LayoutInflater LayoutInflater => LayoutInflater.From(this);

        public string Title { get; set; }

        /// <summary>The layout set (no layout file is read), or the view set.</summary>
        public int ContentLayoutId { get; private set; }

        public View ContentView { get; private set; }

        public View CurrentFocus => null;

        public virtual void SetContentView(int layoutResID)
        {
            ContentLayoutId = layoutResID;
            ContentView = null;
        }

        public virtual void SetContentView(View view) => ContentView = view;

        public void AddContentView(View view, ViewGroup.LayoutParams @params)
        {
            view.LayoutParameters = @params;
            if (ContentView is ViewGroup group)
                group.AddView(view);
            else
                ContentView ??= view;
        }

        public void OverridePendingTransition(int enterAnim, int exitAnim)
        {
        }

        /// <summary>Android's part: the task goes behind the other apps; its activities stay as they are.</summary>
        public bool MoveTaskToBack(bool nonRoot) => nonRoot || IsTaskRoot;

        public void StartActivityForResult(Intent intent, int requestCode) => StartActivity(intent);

        /// <summary>Android's part: no permission dialog is shown here; a permission is granted as asked.</summary>
        public void RequestPermissions(string[] permissions, int requestCode)
        {
            var results = new Permission[permissions.Length];
            OnRequestPermissionsResult(requestCode, permissions, results);
        }

        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults)
        {
        }

        public virtual bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {
            if (keyCode != Keycode.Back)
                return false;
            OnBackPressed();
            return true;
        }

        public virtual void OnConfigurationChanged(Android.Content.Res.Configuration newConfig)
        {
        }

        protected virtual void OnSaveInstanceState(Bundle outState)
        {
        }

        protected virtual void OnRestoreInstanceState(Bundle savedInstanceState)
        {
        }

        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data)
        {
        }

        protected virtual void OnCreate(Bundle savedInstanceState)
            => Application?.Dispatch(c => c.OnActivityCreated(this, savedInstanceState));

        protected virtual void OnStart() => Application?.Dispatch(c => c.OnActivityStarted(this));

        protected virtual void OnResume() => Application?.Dispatch(c => c.OnActivityResumed(this));

        protected virtual void OnPause() => Application?.Dispatch(c => c.OnActivityPaused(this));

        protected virtual void OnStop() => Application?.Dispatch(c => c.OnActivityStopped(this));

        protected virtual void OnDestroy() => Application?.Dispatch(c => c.OnActivityDestroyed(this));

        bool started;

        internal void PerformCreate(Bundle savedInstanceState) => OnCreate(savedInstanceState);
        internal void PerformStart()
        {
            started = true;
            OnStart();
        }
        internal void PerformResume()
        {
            Resumed = true;
            OnResume();
        }

        internal void PerformPause()
        {
            Resumed = false;
            OnPause();
        }
        internal void PerformStop()
        {
            started = false;
            OnStop();
        }

        internal void PerformDestroy()
        {
            IsDestroyed = true;
            OnDestroy();
        }

        /// <summary>Finishes the activity from whatever state it is in, without resuming another.</summary>
        internal void TearDown()
        {
            IsFinishing = true;
            if (Resumed)
                PerformPause();
            if (started)
                PerformStop();
            PerformDestroy();
        }
    }

    /// <summary>Creates the application in Android's place (activities start through a context).</summary>
    public class Instrumentation : Java.Lang.Object
    {
        public void CallApplicationOnCreate(Application app) => app.OnCreate();
    }
}

namespace Android.App
{
    /// <summary>
    /// The back stack of started activities, as Android keeps it: a started activity is created,
    /// started and resumed over the one below, which is paused and stopped, or finished when it is
    /// marked NoHistory. A finished activity is torn down and the one below resumes.
    /// </summary>
    public static class ActivityStack
    {
        static readonly List<Activity> stack = new List<Activity>();

        public static Activity Top
        {
            get { lock (stack) return stack.Count > 0 ? stack[stack.Count - 1] : null; }
        }

        internal static bool IsRoot(Activity activity)
        {
            lock (stack)
                return stack.Count > 0 && stack[0] == activity;
        }

        static readonly Queue<Intent> pending = new Queue<Intent>();
        static bool starting;

        /// <summary>
        /// A new process has no activities and no starts waiting (for a host that launches more
        /// than once in one process). The earlier launch's activities are taken down first, top
        /// first, as finishing its task does, so none of their views or view models acts on.
        /// </summary>
        public static void ResetForNewProcess()
        {
            Activity[] earlier;
            lock (stack)
            {
                earlier = Enumerable.Reverse(stack).ToArray();
                stack.Clear();
            }
            lock (pending)
            {
                pending.Clear();
                starting = false;
            }
            foreach (var activity in earlier)
            {
                // What fails in the ending process is told, and does not stop the new one.
                try
                {
                    activity.TearDown();
                }
                catch (Exception e)
                {
                    AndroidEnvironment.Raise(e);
                }
            }
        }

        /// <summary>
        /// A start asked for while another one runs waits for it, as on Android's main loop.
        /// </summary>
        internal static void Start(Intent intent)
        {
            lock (pending)
            {
                pending.Enqueue(intent);
                if (starting)
                    return;
                starting = true;
            }
            try
            {
                while (true)
                {
                    Intent next;
                    lock (pending)
                    {
                        if (pending.Count == 0)
                            break;
                        next = pending.Dequeue();
                    }
                    try
                    {
                        Run(next);
                    }
                    catch (Exception e) when (AndroidEnvironment.Raise(e))
                    {
                    }
                }
            }
            finally
            {
                lock (pending)
                {
                    pending.Clear();
                    starting = false;
                }
            }
        }

        static void Run(Intent intent)
        {
            var activity = (Activity)Activator.CreateInstance(intent.ComponentType);
            activity.Intent = intent;
            var below = Top;
            below?.PerformPause();
            lock (stack)
                stack.Add(activity);
            activity.PerformCreate(null);
            if (activity.IsFinishing)
                return;
            activity.PerformStart();
            activity.PerformResume();
            if (below == null || below.IsFinishing)
                return;
            if (below.GetType().GetCustomAttribute<ActivityAttribute>()?.NoHistory == true)
                below.Finish();
            else
                below.PerformStop();
        }

        internal static void Finish(Activity activity)
        {
            bool wasTop;
            lock (stack)
            {
                if (!stack.Contains(activity))
                    return;
                wasTop = stack[stack.Count - 1] == activity;
                stack.Remove(activity);
            }
            if (wasTop)
                activity.PerformPause();
            activity.PerformStop();
            activity.PerformDestroy();
            if (wasTop && Top != null)
            {
                Top.PerformStart();
                Top.PerformResume();
            }
        }
    }
}
