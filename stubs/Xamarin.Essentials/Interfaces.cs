// Stands in for Xamarin.Essentials.Interfaces: the injectable faces of the static APIs above and
// the classes that hand on to them.
using System;
using System.Threading.Tasks;

namespace Xamarin.Essentials.Interfaces
{
    /// <summary>
    /// The Xamarin.Essentials.Interfaces IPreferences has one Get and Set overload per supported
    /// type, with shared-name variants; this one has a single generic pair.
    /// </summary>
    public interface IPreferences
    {
        T Get<T>(string key, T defaultValue);
        void Set<T>(string key, T value);
        void Remove(string key);
    }

    public interface IAppInfo
    {
        string VersionString { get; }
    }

    public interface IDeviceInfo
    {
        DevicePlatform Platform { get; }
        Version Version { get; }
    }

    public interface IBrowser
    {
        Task<bool> OpenAsync(string uri, BrowserLaunchMode launchMode);
    }

    public interface IShare
    {
        Task RequestAsync(ShareFileRequest request);
    }
}

namespace Xamarin.Essentials.Implementation
{
    using Xamarin.Essentials.Interfaces;

    public class PreferencesImplementation : IPreferences
    {
        public T Get<T>(string key, T defaultValue) => Preferences.Get(key, defaultValue);
        public void Set<T>(string key, T value) => Preferences.Set(key, value);
        public void Remove(string key) => Preferences.Remove(key);
    }

    public class AppInfoImplementation : IAppInfo
    {
        public string VersionString => AppInfo.VersionString;
    }

    public class DeviceInfoImplementation : IDeviceInfo
    {
        public DevicePlatform Platform => DeviceInfo.Platform;
        public Version Version => DeviceInfo.Version;
    }

    public class BrowserImplementation : IBrowser
    {
        public Task<bool> OpenAsync(string uri, BrowserLaunchMode launchMode) => Browser.OpenAsync(uri, launchMode);
    }

    public class ShareImplementation : IShare
    {
        public Task RequestAsync(ShareFileRequest request) => Share.RequestAsync(request);
    }
}
