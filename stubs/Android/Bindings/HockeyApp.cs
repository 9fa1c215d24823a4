// Stands in for the HockeyApp SDK for Xamarin.Android: a crash reporting and distribution service
// is not rebuilt here, so crashes, traces and usage are reported nowhere and no update is offered.
using System;
using Android.App;

namespace HockeyApp
{
    public abstract class CrashManagerListener : Java.Lang.Object
    {
        public virtual bool ShouldAutoUploadCrashes() => false;
    }

    public static class CrashManager
    {
        public static CrashManagerListener Listener { get; private set; }

        public static void Register(Activity activity, string appId, CrashManagerListener listener) => Listener = listener;
    }

    public static class UpdateManager
    {
        public static void Register(Activity activity, string appId)
        {
        }
    }

    public static class Tracking
    {
        public static void StartUsage(Activity activity)
        {
        }

        public static void StopUsage(Activity activity)
        {
        }
    }

    public static class TraceWriter
    {
        public static void InitializeConstants()
        {
        }

        public static void WriteTrace(object exception)
        {
        }
    }

    public static class ManagedExceptionHandler
    {
        public static void SaveException(object exception)
        {
        }
    }

    public static class ExceptionSupport
    {
        public static Action<Exception> UncaughtTaskExceptionHandler { get; set; }
    }
}
