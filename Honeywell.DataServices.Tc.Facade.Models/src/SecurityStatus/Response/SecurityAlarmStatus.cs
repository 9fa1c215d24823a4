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

        // The dashboard reads the panel's states by these names.
        ArmedAway = Armed,
        ArmedStay = PartiallyArmed,
        DisarmedReady = Disarmed,
        Unavailable = 109
    }
}
