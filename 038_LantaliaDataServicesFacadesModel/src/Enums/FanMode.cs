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
        Circulation = 5,
        CirculationLow = 6,
        FanAuto = 7,
        FollowSchedule = 8,
        Off = 9,
        StopAndTempHold = 10
    }
}
