namespace Lantalia.DataServices.Facades.Models.Enums
{
    /// <summary>
    /// The numbers are fixed explicitly; Auto at 0 is what an unset FanMode reads.
    /// </summary>
    public enum FanMode
    {
        Auto = 0,
        Circulate = 1, 
        On = 2,
        Schedule = 3,

        // Members the facades and the app use by these names.
        AutoWithCirculation = 4,
        CirculationLow = 5,
        Off = 6,
        StopAndTempHold = 7,

        // The facades name three of the modes in other words as well.
        FanAuto = Auto, Circulation = Circulate, FollowSchedule = Schedule
    }
}
