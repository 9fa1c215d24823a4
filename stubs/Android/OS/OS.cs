// Stands in for Android.OS of Mono.Android (Build, Handler, Looper, Environment, IBinder): the
// device is described as a current Android release on this machine; there is no message loop,
// so a handler runs a posted action at once, or on a timer when it is delayed; the public
// folders are under the user's local application data folder.
using System;
using System.IO;
using System.Threading.Tasks;

namespace Android.OS
{
    public enum BuildVersionCodes
    {
        Lollipop = 21,
        M = 23,
        N = 24,
        O = 26,
        P = 28,
        Q = 29,
        R = 30,
        Tiramisu = 33
    }

    public static class Build
    {
        public static string Model => System.Environment.MachineName;

        public static string Manufacturer => "unknown";

        public static class VERSION
        {
            public static BuildVersionCodes SdkInt => BuildVersionCodes.Tiramisu;

            public static string Release => "13";
        }
    }

    public interface IBinder : Android.Runtime.IJavaObject
    {
    }

    public sealed class Looper : Java.Lang.Object
    {
        static readonly Looper main = new Looper();

        Looper()
        {
        }

        public static Looper MainLooper => main;

        /// <summary>The calling thread's looper: the main one, as the calling thread is the UI thread here.</summary>
        public static Looper MyLooper() => main;
    }

    public class Handler : Java.Lang.Object
    {
        public Handler()
        {
        }

        public Handler(Looper looper)
        {
        }

        public bool Post(Action action)
        {
            action();
            return true;
        }

        public bool PostDelayed(Action action, long delayMillis)
        {
            Task.Delay(TimeSpan.FromMilliseconds(delayMillis)).ContinueWith(t => action());
            return true;
        }
    }

    public static class Environment
    {
        public static string DirectoryPictures => "Pictures";

        public static Java.IO.File GetExternalStoragePublicDirectory(string type)
            => new Java.IO.File(Path.Combine(Android.Content.Context.DataFolder, "storage", type));
    }
}
