/*
 * Tracks the app version in the default Android shared preferences to decide whether a one-time
 * data migration should run. LocalVersionNeedsUpdating must be called first: it keeps the config
 * version in a field and saves a migration flag. The other two methods clear that flag and save
 * the kept version as the stored one.
 */
using Android.App;
using Android.Content;
using Android.Preferences;

namespace Jallavik.MvvmCross.Plugins.AppVersion.Droid
{
    public class AppVersionDroid : IAppVersion
    {
        #region Member variables

        /// <summary>
        /// Set only by LocalVersionNeedsUpdating; before that call it is null, and the other
        /// methods pass that null to PutString.
        /// </summary>
        private string _currentConfigAppVersion = null;

        #endregion

        #region IAppVersion members

        public bool DebugEnabled { get; set; }

        public bool LocalVersionNeedsUpdating(string currentConfigAppVersion)
        {
            _currentConfigAppVersion = currentConfigAppVersion; //local variable so that we can update

            var sharedPreferences = PreferenceManager.GetDefaultSharedPreferences(Application.Context);
            // On a first install the key is missing, so the empty default makes the check below
            // true. A stored "1.0" against a config "1.1" is also true; only an exact match gives
            // false.
            var localAppVersion = sharedPreferences.GetString("LocallyStoredAppVersion", string.Empty);

            //if the localAppVersion doesnt match the currentConfigAppVersion then set the flag to perform a db migration
            var needsMigration = string.IsNullOrEmpty(localAppVersion) || !localAppVersion.Equals(_currentConfigAppVersion);

            var editor = sharedPreferences.Edit();
            editor.PutBoolean("Migration Check", needsMigration);

            editor.Apply();
            editor.Commit();

            return needsMigration;
        }

        public void UpdateLocalVersionFromConfig()
        {
            var sharedPreferences = PreferenceManager.GetDefaultSharedPreferences(Application.Context);
            var editor = sharedPreferences.Edit();
            editor.PutBoolean("Migration Check", false);
            editor.PutString("LocallyStoredAppVersion", _currentConfigAppVersion);

            editor.Apply();
            editor.Commit();
        }

        public bool OneTimeDataMigrationRequried()
        {
            var sharedPreferences = PreferenceManager.GetDefaultSharedPreferences(Application.Context);
            var editor = sharedPreferences.Edit();
            // The flag is read before it is cleared, so after a mismatch the first call returns
            // true and later calls return false.
            var oneTimeMigrationRequired = sharedPreferences.GetBoolean("Migration Check", false);

            editor.PutBoolean("Migration Check", false);
            editor.PutString("LocallyStoredAppVersion", _currentConfigAppVersion);

            editor.Apply();
            editor.Commit();

            return oneTimeMigrationRequired;
        }

        #endregion
    }
}
