namespace Lantalia.App.Core.Helpers
{
    public static class SettingsConstants
    {
        public const string LocationNameKey = "LocationName";
        public const string DurationListKey = "DurationList";
        public const string CurrentDurationKey = "CurrentDuration";
        /// <summary>
        /// This key has the same value as CurrentDurationKey, so the two settings share one stored
        /// entry.
        /// </summary>
        public const string CurrentLocationTypeKey = "CurrentDuration";
        public const string ZoneListKey = "Zones";
    }
}
