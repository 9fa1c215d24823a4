namespace RenleTec.WebApi.Models.EMEA.TemperatureZone.Enums
{
    /// <summary>
    /// Auto is 0 and so is the default; the rest follow as 1 to 3.
    /// </summary>
    public enum TemperatureZoneFanMode
    {
        // Note: Do not to reorder, add new elements at the end of the enum list to preserve schema backward compatibility!!!
        Auto = 0,
        Circulate,
        Schedule,
        On,

        // Members the facades and the app use by these names.
        AutoWithCirculation = 4,
        FollowSchedule = 5
    }
}
