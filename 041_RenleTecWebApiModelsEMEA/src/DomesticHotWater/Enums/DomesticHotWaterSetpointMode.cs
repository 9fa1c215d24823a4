namespace RenleTec.WebApi.Models.EMEA.DomesticHotWater.Enums
{
    /// <summary>
    /// Shares names and values 0 to 2 with the zone setpoint mode, which adds VacationHold as 3.
    /// </summary>
    public enum DomesticHotWaterSetpointMode
    {
        // Note: Do not to reorder, add new elements at the end of the enum list 
        // to preserve schema backward compatibility!!!
        FollowSchedule,
        PermanentOverride,
        TemporaryOverride,

        // Members the facades and the app use by these names.
        ScheduleOverride,
        TemporaryOverrideUntilNextSchedule
    }
}
