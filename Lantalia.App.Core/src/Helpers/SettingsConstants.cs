namespace Lantalia.App.Core.Helpers
{
    public static class SettingsConstants
    {
        public const string LocationNameKey = "LocationName";
        public const string DurationListKey = "DurationList";
        public const string CurrentDurationKey = "CurrentDuration";
        /// <summary>
        /// This key names the stored entry for the current location type, separate from
        /// CurrentDurationKey.
        /// </summary>
        public const string CurrentLocationTypeKey = "CurrentLocationType";
        public const string ZoneListKey = "Zones";
    }
}
