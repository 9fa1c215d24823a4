// Stands in for Xamarin.Essentials' AppInfo, DeviceInfo and VersionTracking: the app is the
// program that runs (its entry assembly's name and version), the device is this machine acting
// as the Android host.
using System;
using System.Reflection;

namespace Xamarin.Essentials
{
    public static class AppInfo
    {
        static AssemblyName App => (Assembly.GetEntryAssembly() ?? typeof(AppInfo).Assembly).GetName();

        public static string Name => App.Name;

        public static string VersionString => App.Version?.ToString(3) ?? "1.0.0";
    }

    public readonly struct DevicePlatform : IEquatable<DevicePlatform>
    {
        readonly string name;

        DevicePlatform(string name) => this.name = name;

        public static DevicePlatform Android { get; } = new DevicePlatform("Android");
        public static DevicePlatform iOS { get; } = new DevicePlatform("iOS");

        public bool Equals(DevicePlatform other) => name == other.name;
        public override bool Equals(object obj) => obj is DevicePlatform other && Equals(other);
        public override int GetHashCode() => name?.GetHashCode() ?? 0;
        public override string ToString() => name ?? string.Empty;
        public static bool operator ==(DevicePlatform left, DevicePlatform right) => left.Equals(right);
        public static bool operator !=(DevicePlatform left, DevicePlatform right) => !left.Equals(right);
    }

    public static class DeviceInfo
    {
        public static DevicePlatform Platform => DevicePlatform.Android;

        public static Version Version => Environment.OSVersion.Version;
    }

    public static class VersionTracking
    {
        const string VersionsKey = "VersionTracking.Versions";

        /// <summary>Adds the running version to the stored list of versions seen.</summary>
        public static void Track()
        {
            var versions = Preferences.Get(VersionsKey, string.Empty);
            if (Array.IndexOf(versions.Split('|'), AppInfo.VersionString) < 0)
                Preferences.Set(VersionsKey, versions.Length == 0 ? AppInfo.VersionString : versions + "|" + AppInfo.VersionString);
        }
    }
}
