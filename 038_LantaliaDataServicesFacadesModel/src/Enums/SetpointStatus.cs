namespace Lantalia.DataServices.Facades.Models.Enums
{
    public enum SetpointStatus
    {
        /// <summary>
        /// Scheduled is 0, so a SetTempRequest with no Status set asks for Scheduled.
        /// </summary>
        Scheduled = 0,
        Temporary = 1,   // this is mean setpoint backto scheduled mode after a time [until]
        Hold = 2,        // this mean setpoint not change untill cahnge it again
        VacationHold = 3, // this mean setpoint hold till the device got unregister

        // Members the facades and the app use by these names.
        FollowSchedule = 4,
        HoldTime = 5,
        Manual = 6,
        MessagePending = 7,
        NoOverride = 8,
        NotInHoldSetpoint = 9,
        Off = 10,
        PermanentOverride = 11,
        TemporaryOverride = 12,
        TemporaryOverrideNextSetPoint = 13,
        VacationSchedule = 14
    }
}
