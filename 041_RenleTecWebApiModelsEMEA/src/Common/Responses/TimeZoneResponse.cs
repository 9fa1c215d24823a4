namespace RenleTec.WebApi.Models.EMEA.Common.Responses
{
    /// <summary>
    /// A time zone with its offsets in minutes; CurrentOffsetMinutes includes daylight saving.
    /// </summary>
    public class TimeZoneResponse
    {
        public Enums.TimeZone TimeZoneId { get; set; }
        public string DisplayName { get; set; }
        public int OffsetMinutes { get; set; }
        public int CurrentOffsetMinutes { get; set; }
        public bool SupportsDaylightSaving { get; set; }
    }
}
