/*
 * Builds a three-line diagnostic text from the build flavour and version, the device model and OS
 * version, and the server environment chosen for each of three back ends. The services are
 * resolved from the Mvx container on every property access, so IoC must be initialised before this
 * is called.
 */
using MvvmCross.Platform;
using Lantalia.App.Config;
using Xamarin.Essentials.Interfaces;

namespace Lantalia.App.Core.Helpers
{
    public static class BuildAndDeviceInformationHelper
    {
        static IAppConfiguration _appConfiguration => Mvx.Resolve<IAppConfiguration>();

        static IPreferences _preferences => Mvx.Resolve<IPreferences>();

        static string _buildString => "Build: {0}-{1}";

        static string _deviceString => "Device Info: {0}, {1}";

        static string _environmentString => "Server Info: LANTALIA:{0}, TC 2.0E:{1}, Status:{2}";
        
        public static string GetBuildAndDeviceInfo(string appVersion, string deviceModel, string systemVersion)
        {
            // IsAppStore picks the label, so an app-store build with version 1.0 gives "Build:
            // APPSTORE-1.0" and any other build gives "Build: DEV-1.0".
            string build = string.Format(_buildString, _appConfiguration.Shared.IsAppStore ? "APPSTORE" : "DEV", appVersion);
            string device = string.Format(_deviceString, deviceModel, systemVersion);
            
            // These preference keys and the "PROD" default match the ones ConfigHelper uses. If
            // they diverge, this text would report a different environment from the one actually
            // applied.
            string lantaliaSelectedEnvironment = _preferences.Get<string>("LANTALIA-ServerEnv-Key", "PROD");
            string tcSelectedEnvironment = _preferences.Get<string>("TC-ServerEnv-Key", "PROD");
            string statusSelectedEnvironment = _preferences.Get("Status-ServerEnv-Key", "PROD");
            string environment = string.Format(_environmentString, lantaliaSelectedEnvironment, tcSelectedEnvironment, statusSelectedEnvironment);

            // Lines are joined with "\n" rather than Environment.NewLine.
            return $"{build}\n{device}\n{environment}";
        }
    }
}
