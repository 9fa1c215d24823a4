// Stands in for Android.Content.PM's PackageManager of Mono.Android: the installed package is
// this program; its version name is the entry assembly's informational (or plain) version.
using System.Linq;
using System.Reflection;

namespace Android.Content.PM
{
    public enum Permission
    {
        Denied = -1,
        Granted = 0
    }

    [System.Flags]
    public enum PackageInfoFlags
    {
        None = 0
    }

    public class PackageInfo : Java.Lang.Object
    {
        public string PackageName { get; internal set; }

        public string VersionName { get; internal set; }

        public long LongVersionCode { get; internal set; }
    }

    public class PackageManager : Java.Lang.Object
    {
        public class NameNotFoundException : Java.Lang.Exception
        {
            public NameNotFoundException(string message) : base(message)
            {
            }
        }

        /// <summary>An intent for the app's launcher activity (the one marked MainLauncher).</summary>
        public Intent GetLaunchIntentForPackage(string packageName)
        {
            var context = Android.App.Application.Context;
            var launcher = context?.GetType().Assembly.GetTypes()
                .FirstOrDefault(t => t.GetCustomAttribute<Android.App.ActivityAttribute>()?.MainLauncher == true);
            if (launcher == null || packageName != context.PackageName)
                return null;
            // Android's launch intent also has the NewTask flag set; this one has no flags.
            return new Intent(context, launcher).SetAction(Intent.ActionMain).AddCategory(Intent.CategoryLauncher);
        }

        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags) => GetPackageInfo(packageName, (int)flags);

        public PackageInfo GetPackageInfo(string packageName, int flags)
        {
            var context = Android.App.Application.Context;
            // With no application context, any package name is answered with this program's info,
            // while Android throws NameNotFoundException for a package that is not installed.
            if (context != null && packageName != context.PackageName)
                throw new NameNotFoundException(packageName);
            var assembly = context?.GetType().Assembly ?? Assembly.GetEntryAssembly();
            var version = assembly?.GetName().Version;
            return new PackageInfo
            {
                PackageName = packageName,
                VersionName = assembly?.GetCustomAttribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion?.Split('+')[0]
                              ?? version?.ToString(3),
                LongVersionCode = version?.Build ?? 0
            };
        }
    }
}
