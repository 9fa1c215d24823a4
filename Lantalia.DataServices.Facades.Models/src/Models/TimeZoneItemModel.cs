namespace Lantalia.DataServices.Facades.Models.Models
{
    /// <summary>
    /// A time zone the user can pick for a location; offsets in minutes, CurrentOffsetMinutes with
    /// daylight saving applied.
    /// </summary>
    public class TimeZoneItemModel
    {
        public string TimeZoneId { get; set; }
        public string DisplayName { get; set; }
        public int OffsetMinutes { get; set; }
        public int CurrentOffsetMinutes { get; set; }
        public bool SupportsDaylightSavingTime { get; set; }
    }
}
