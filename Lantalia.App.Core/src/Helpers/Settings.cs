/*
 * Persists app settings through the injected IPreferences store, using one fixed key per value and
 * per-user-per-location keys for the security PIN and its failed-attempt time. When a key is
 * absent, reads fall back to typed defaults: empty string, 0, false or DateTime.MinValue. The two
 * tracking statuses are stored as enum names. When absent or unreadable, they default according to
 * the build type reported by IAppConfiguration.
 */
using System;
using System.Collections.Generic;
using Lantalia.App.Config;
using Lantalia.App.Core.Services;
using Xamarin.Essentials.Interfaces;

namespace Lantalia.App.Core.Helpers
{
    public class Settings : ISettings
    {
        private static readonly DateTime _defaultDateTimeValue = DateTime.MinValue;
        private static readonly string _defaultStringValue = string.Empty;
        private static readonly int _defaultIntValue = 0;

        /// <summary>
        /// These strings name entries already written to the device's preferences. Renaming one
        /// makes values saved under the old name unreachable.
        /// </summary>
        private const string SecurityPinKey = "security_key";
        private const string SecurityIncorrectPinKey = "incorrect_pin_key";
        private const string CloudMessagingTokenKey = "cloud_messaging_key";
        private const string CloudMessagingTokenDateStampKey = "cloud_messaging_datetimestampe_key";
        private const string SuccessProcessCompleteCountKey = "process_complete_count_key";
        private const string LastVersionPromptedForReviewKey = "last_version_prompted_key";
        private const string DateLastPromptedForReviewKey = "date_last_prompted_key";
        private const string HasShownTempOverrideHelpGuideKey = "hasShownTempOverrideHelpGuide";
        private const string HasShownDataSharingPopupKey = "HasShownDataSharingPopup";
        private const string AnalyticsStatusKey = "AnalyticsStatus";
        private const string CrashesStatusKey = "CrashesStatus";

        private readonly IPreferences _preferences;
        private readonly IAppConfiguration _appConfiguration;

        public Settings(IPreferences preferences, IAppConfiguration appConfiguration)
        {
            _preferences = preferences;
            _appConfiguration = appConfiguration;
        }

        public bool HasViewedSetTempHelpGuide
        {
            get => _preferences.Get(HasShownTempOverrideHelpGuideKey, false);
            set => _preferences.Set(HasShownTempOverrideHelpGuideKey, value);
        }

        public bool HasShownDataSharingPopup
        {
            get => _preferences.Get(HasShownDataSharingPopupKey, false);
            set => _preferences.Set(HasShownDataSharingPopupKey, value);
        }

        public TrackingServiceStatus AnalyticsStatus
        {
            get => GetTrackingServiceStatus(AnalyticsStatusKey);
            // Stored as the enum member's name, e.g. Enabled is saved as "Enabled". Renaming a
            // member therefore makes saved values fall back to the default on the next read.
            set => _preferences.Set(AnalyticsStatusKey, value.ToString());
        }

        public TrackingServiceStatus CrashesStatus
        {
            get => GetTrackingServiceStatus(CrashesStatusKey);
            set => _preferences.Set(CrashesStatusKey, value.ToString());
        }

        public void RemovePin(string userId, string locationId)
        {
            // Builds a composite key per user and location, e.g. userId "u1" and locationId "7"
            // give "security_key_u1_7". GetPin must build the identical string to find the entry.
            var key = $"{SecurityPinKey}_{userId}_{locationId}";
            _preferences.Remove(key);
        }

        public void AddPinIncorrectDateTime(string userId, string locationId, string date)
        {
            // The date is stored exactly as passed in. GetPinIncorrectDateTime returns that same
            // string, and no parsing happens here.
            var key = $"{SecurityIncorrectPinKey}_{userId}_{locationId}";
            _preferences.Set(key, date);
        }

        public string GetPin(string userId, string locationId)
        {
            var key = $"{SecurityPinKey}_{userId}_{locationId}";
            // Returns an empty string when no PIN is stored for this user and location.
            var value = _preferences.Get(key, _defaultStringValue);
            return value;
        }

        public string GetPinIncorrectDateTime(string userId, string locationId)
        {
            var key = $"{SecurityIncorrectPinKey}_{userId}_{locationId}";
            var value = _preferences.Get(key, _defaultStringValue);
            return value;
        }

        public void SetSuccessProcessCompleteCount(int count)
        {
            _preferences.Set(SuccessProcessCompleteCountKey, count);
        }

        public int GetSuccessProcessCompleteCount()
        {
            // Returns 0 until a count has been stored.
            var value = _preferences.Get(SuccessProcessCompleteCountKey, _defaultIntValue);
            return value;
        }

        public void SetLastVersionPromptedForReview(string version)
        {
            _preferences.Set(LastVersionPromptedForReviewKey, version);
        }

        public string GetLastVersionPromptedForReview()
        {
            var value = _preferences.Get(LastVersionPromptedForReviewKey, _defaultStringValue);
            return value;
        }

        public void SetDateLastPromptedForReview(DateTime date)
        {
            _preferences.Set(DateLastPromptedForReviewKey, date);
        }

        public DateTime GetDateLastPromptedForReview()
        {
            // Returns DateTime.MinValue when no review prompt date has been saved.
            var value = _preferences.Get(DateLastPromptedForReviewKey, _defaultDateTimeValue);
            return value;
        }

        private TrackingServiceStatus GetTrackingServiceStatus(string trackingServiceStatusKey)
        {
            // An absent key reads as an empty string, which fails to parse. So does any text that
            // is neither a TrackingServiceStatus name nor a number. Both cases take the fallback.
            if (!Enum.TryParse(_preferences.Get(trackingServiceStatusKey, string.Empty), out TrackingServiceStatus trackingServiceStatus))
            {
                // The fallback is not written back, so until a value is set explicitly the result
                // follows the current configuration: Disabled for app-store builds, Enabled
                // otherwise.
                trackingServiceStatus = _appConfiguration.Shared.IsAppStore ? TrackingServiceStatus.Disabled : TrackingServiceStatus.Enabled;
            }
            return trackingServiceStatus;
        }
    }
}
