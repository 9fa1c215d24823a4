namespace RenleTec.WebApi.Models.EMEA.TemperatureControl.Enums
{
    /// <summary>
    /// The explicit 4 and 7 only restate the implicit sequence; values run 0 to 11 with no gaps.
    /// </summary>
    public enum TemperatureControlSystemMode
    {
        // Note: Do not to reorder, add new elements at the end of the enum list to preserve schema backward compatibility!!!
        Auto = 0,
        HeatingOff,
        AutoWithEco,
        Away,
        DayOff = 4,
        AutoWithReset,
        Custom,
        Off = 7,
        Heat,
        EmergencyHeat,
        AutoChangeover,
        Cool,

        // Members the facades and the app use by these names.
        Cooling = 12,
        CoolingOff = 13,
        CustomMode = 14,
        Eco = 15,
        Economy = 16,
        HeatWithEco = 17,
        HeatingBoost = 18,
        HolidayMode = 19,
        Unknown = 20
    }
}
