namespace Honeywell.DataServices.Tc.Facade.Models.SecurityStatus.Response
{
    /// <summary>
    /// Values are explicit, so they must not be renumbered; Unknown is -1, outside the 100–102
    /// range.
    /// </summary>
    public enum SecurityAlarmStatus
    {
        Disarmed = 100,
        Armed = 101,
        PartiallyArmed = 102,
        Unknown = -1,

        // Members the facades and the app use by these names.
        ArmedAway = 103,
        ArmedStay = 104,
        DisarmedAlarm = 105,
        DisarmedReady = 106,
        EntryExitAlarm = 107,
        ManualAlarm = 108,
        Unavailable = 109
    }
}
