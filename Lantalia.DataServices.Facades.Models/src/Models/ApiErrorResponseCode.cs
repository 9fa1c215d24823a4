namespace Lantalia.DataServices.Facades.Models.Models
{
    /// <summary>
    /// The codes of ApiErrorResponse.Code that the schedule calls tell apart; each is the code
    /// text the cloud service sends.
    /// </summary>
    public static class ApiErrorResponseCode
    {
        public const string ParameterIsMissing = "ParameterIsMissing";
        public const string InvalidInput = "InvalidInput";
        public const string ScheduleNotFound = "ScheduleNotFound";
        public const string TemperatureZoneNotFound = "TemperatureZoneNotFound";
        public const string DHWNotFound = "DHWNotFound";
        public const string InvalidTimeOfDay = "InvalidTimeOfDay";
        public const string InvalidTemperatureZoneSwitchpointCount = "InvalidTemperatureZoneSwitchpointCount";
        public const string InvalidDHWSwitchpointCount = "InvalidDHWSwitchpointCount";
        public const string DuplicatedDayOfWeek = "DuplicatedDayOfWeek";
    }
}
