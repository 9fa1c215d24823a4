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
        Manual = 4,
        MessagePending = 5,
        Off = 6,
        TemporaryOverrideNextSetPoint = 7,

        // The facades and the app name the four states in other words as well.
        FollowSchedule = Scheduled, NotInHoldSetpoint = Scheduled, NoOverride = Scheduled,
        TemporaryOverride = Temporary, HoldTime = Temporary, PermanentOverride = Hold,
        VacationSchedule = VacationHold
    }
}
