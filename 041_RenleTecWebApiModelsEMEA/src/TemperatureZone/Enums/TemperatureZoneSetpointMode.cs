namespace RenleTec.WebApi.Models.EMEA.TemperatureZone.Enums
{
    /// <summary>
    /// Values 0 to 3; VacationHold has no counterpart in the hot water setpoint mode.
    /// </summary>
    public enum TemperatureZoneSetpointMode
    {
        // Note: Do not to reorder, add new elements at the end of the enum list to preserve schema backward compatibility!!!
        FollowSchedule,
        PermanentOverride,
        TemporaryOverride,
        VacationHold,

        // Members the facades and the app use by these names.
        FollowingSchedule,
        ScheduleOffline,
        ScheduleOverride,
        TemporaryOverrideUntilNextSchedule,
        TemporaryOverrideUntilNextSetPoint
    }
}
