/*
 * Groups string constants: key names for stored user values, a migration-check key, and matching
 * store-country and language codes for seven markets. The two code sets hold the same two-letter
 * values except for the United Kingdom entry.
 */
namespace Jallavik.MvvmCross.Plugins.AppVersion
{
    public static class AppVersionConstants
    {
        // user values
        public const string DefaultSkippedVersion = "User Decided To Skip Version Update Boolean";
        /// <summary>
        /// Each key is its full text, spaces included, so editing the wording produces a different
        /// key.
        /// </summary>
        public const string DefaultStoredVersionCheckDate = "Stored Date From Last Version Check";
        public const string DefaultStoredLocalVersion = "LocallyStoredAppVersion";

        // default store values
        public const string DefaultMigrationCheck = "Migration Check";

        /// <summary>
        /// Constants holding the AppStore country code strings
        /// </summary>
        public const string AppStoreCountryCodeNethelands = "nl";

        /// <summary>
        /// Holds "gb" while the matching English language code below is "en", so the two sets
        /// cannot stand in for each other here.
        /// </summary>
        public const string AppStoreCountryCodeUnitedKingdon = "gb";
        public const string AppStoreCountryCodeFrance = "fr";
        public const string AppStoreCountryCodeGermany = "de";
        public const string AppStoreCountryCodeItaly = "it";
        public const string AppStoreCountryCodeSpain = "es";
        public const string AppStoreCountryCodeTurkey = "tr";

        /// <summary>
        /// Constants holding the language code strings
        /// </summary>
        public const string LanguageDutch = "nl";

        /// <summary>
        /// Six of these seven values equal their country counterparts above; only English differs
        /// ("en" against "gb").
        /// </summary>
        public const string LanguageEnglish = "en";
        public const string LanguageFrench = "fr";
        public const string LanguageGerman = "de";
        public const string LanguageItalian = "it";
        public const string LanguageSpanish = "es";
        public const string LanguageTurkish = "tr";
    }
}
