/*
 * Holds compile-time settings shared across the app: general limits and names, configuration file
 * names and environment keys, Android notification channel identifiers with extension methods
 * mapping them to string ids, and log-file settings. Nested static classes group related values,
 * and the GetId methods can be extensions because AppConstants is a top-level static class.
 */
using System;

namespace Lantalia.App.Config
{
    public static class AppConstants
    {
        #region Common Strings
        public const string IrelandPostcodeRegex = "\"^(?:^[AC-FHKNPRTV-Y][0-9]{2}|D6W)[- ]?[0-9AC-FHKNPRTV-Y]{4}$\"";
        public const int PinLength = 4;
        public const string SecurtyRecordingsImageFolder = "SecuritryRecordingsImages";
        public const string SecurtyRecordingsDataFolder = "SecuritryRecordingsData";
        public const string GooglePlayStorePackageName = "YOUR_GOOGLE_PLAY_PACKAGE_NAME";
        public const string AppleAppStoreAppId = "YOUR_APPLE_APP_STORE_APP_ID";
        /// <summary>
        /// 10 × 1024 × 1024 = 10,485,760 bytes.
        /// </summary>
        public const int ExportLogsLogSizeLimit = 10 * 1024 * 1024; // 10 MB
        public const int AppCenterCrashesAttachmentSizeLimit = 6501171; // 6.2 MB
        public const int CameraCaptureRecordingNotificationId = 2;
        public const string EcoWattUrl = "https://www.monecowatt.fr?preview=true";
        #endregion

        #region Configuration

        public static class Configuration
        {
            #region File Name

            public const string SharedFileName = "config-shared.json";

            #endregion
            #region Encryption

            public static string Password { get; } = "YOUR_CONFIG_ENCRYPTION_PASSWORD";

            #endregion

            #region Identifiers

            public const string LantaliaIdentifier = "LANTALIA";

            public const string TcIdentifier = "TC 2.0E";

            public const string StatusIdentifier = "Status Api";

            #endregion

            #region Environment Names
            /// <summary>
            /// Environment name identifiers; the production one also supplies every default server
            /// environment value below.
            /// </summary>
            public const string StagingEnvironmentNameIdentifier = "STAGING";
            public const string ProductionEnvironmentNameIdentifier = "PROD";
            public const string QaEnvironmentNameIdentifier = "QA";
            public const string DevEnvironmentNameIdentifier = "DEV";

            #endregion

            #region Environment Preferences

            /// <summary>
            /// Preference keys, one per backend, each paired with the default value that follows
            /// it.
            /// </summary>
            public const string LantaliaServerEnvironmentKey = "LANTALIA-ServerEnv-Key";

            /// <summary>
            /// All three defaults alias the production identifier, so changing
            /// ProductionEnvironmentNameIdentifier changes every default; being const, they are
            /// copied into callers at compile time, so dependent assemblies need rebuilding.
            /// </summary>
            public const string LantaliaDefaultServerEnvironmentValue = AppConstants.Configuration.ProductionEnvironmentNameIdentifier;

            public const string TcServerEnvironmentKey = "TC-ServerEnv-Key";

            public const string TcDefaultServerEnvironmentValue = AppConstants.Configuration.ProductionEnvironmentNameIdentifier;

            public const string StatusServerEnvironmentKey = "Status-ServerEnv-Key";

            public const string StatusDefaultServerEnvironmentValue = AppConstants.Configuration.ProductionEnvironmentNameIdentifier;

            #endregion
            #region Platform Config Setting

            public const string PlatformFileName = "config-platform.json";

            #endregion
        }

        #endregion

        #region Notification Channel

        public enum DroidNotificationChannelGroup
        {
            Security
        }

        public enum DroidNotificationChannel
        {
            CameraCapture,
            CameraCaptureService
        }

        /// <summary>
        /// Maps a channel group to its string id; any value without a case, such as a cast integer,
        /// yields an empty string rather than throwing.
        /// </summary>
        public static string GetId(this DroidNotificationChannelGroup g1)
        {
            switch (g1)
            {
                case DroidNotificationChannelGroup.Security:
                    return "channel_group_id_security";
                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Same mapping for channels: each of the two named members has a distinct id, and anything
        /// else gives an empty string.
        /// </summary>
        public static string GetId(this DroidNotificationChannel c1)
        {
            switch (c1)
            {
                case DroidNotificationChannel.CameraCapture:
                    return "channel_id_camera_capture";
                case DroidNotificationChannel.CameraCaptureService:
                    return "channel_id_camera_capture_service";
                default:
                    return string.Empty;
            }
        }

        #endregion
        #region Log File Setting Constants

        public static class Log {

            public const string FilesFolderName = "logs";

            public const int ArchiveMaxDays = 120;
        }

        #endregion
    }
}
