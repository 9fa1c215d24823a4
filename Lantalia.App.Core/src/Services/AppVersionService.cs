/*
 * Detects app version changes using two preference keys: the last stored app version and a
 * migration flag. LocalVersionNeedsUpdating compares the stored version with the config version
 * and remembers the config version in this instance. The other two methods write that remembered
 * version back, so LocalVersionNeedsUpdating must run first on the same instance.
 */
using System;
using Lantalia.App.Core.Helpers;
using Xamarin.Essentials.Interfaces;

namespace Lantalia.App.Core.Services
{
    public class AppVersionService : IAppVersionService
    {
        private readonly IPreferences _preferences;
        private string _currentConfigAppVersion = string.Empty;

        private const string _defaultStoredLocalVersion = "LocallyStoredAppVersion";
        private const string _defaultMigrationCheck = "Migration Check";

        public AppVersionService(IPreferences preferences)
        {
            _preferences = preferences;
        }

        public bool LocalVersionNeedsUpdating(string currentConfigAppVersion)
        {
            _currentConfigAppVersion = currentConfigAppVersion;
            var versionNumber = _preferences.Get(_defaultStoredLocalVersion, string.Empty);
            // If 1.2 is stored and the config says 1.3, or if nothing has been stored yet, this is
            // true and the migration flag is set.
            var hasChanged = string.IsNullOrEmpty(versionNumber) || !versionNumber.Equals(_currentConfigAppVersion);
            _preferences.Set(_defaultMigrationCheck, hasChanged);

            LoggerHelper.Debug($"has changed {hasChanged}, stored version number {versionNumber}, new version number {_currentConfigAppVersion}");

            return hasChanged;
        }

        public void UpdateLocalVersionFromConfig()
        {
            _preferences.Set(_defaultMigrationCheck, false);
            _preferences.Set(_defaultStoredLocalVersion, _currentConfigAppVersion);
        }

        public bool OneTimeDataMigrationRequried()
        {
            // The flag is cleared as it is read, so this returns true only once per detected
            // change.
            var migrationRequired = _preferences.Get(_defaultMigrationCheck, false);
            _preferences.Set(_defaultMigrationCheck, false);
            _preferences.Set(_defaultStoredLocalVersion, _currentConfigAppVersion);

            return migrationRequired;
        }
    }
}
