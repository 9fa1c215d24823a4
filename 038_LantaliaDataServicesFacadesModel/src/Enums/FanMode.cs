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
        Schedule = 3
    }
}
