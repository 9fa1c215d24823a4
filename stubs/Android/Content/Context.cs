// Stands in for Android.Content.Context and ContextWrapper of Mono.Android. No Android runs
// here: a context hands out the system services that this machine can answer for and keeps
// its shared preferences in files.
using System;
using System.Collections.Generic;
using Android.Net;
using Android.Runtime;

namespace Android.Content
{
    public enum FileCreationMode
    {
        Private = 0
    }

    public abstract class Context : Java.Lang.Object
    {
        public const string ConnectivityService = "connectivity";

        protected Context()
        {
        }

        protected Context(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public virtual Context ApplicationContext => this;

        public virtual string PackageName => "lantalia.app.droid";

        public virtual object GetSystemService(string name)
        {
            return name == ConnectivityService ? new ConnectivityManager() : null;
        }

        /// <summary>Android's part: creates the intent's activity and runs it on top.</summary>
        public virtual void StartActivity(Intent intent)
        {
            Android.App.ActivityStack.Start(intent);
        }

        public virtual ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode)
        {
            return SharedPreferences.Open(name);
        }
    }

    public class ContextWrapper : Context
    {
        public ContextWrapper()
        {
        }

        public ContextWrapper(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }
}
