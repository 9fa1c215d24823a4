namespace Lantalia.DataServices.Facades.Models.Enums
{
    /// <summary>
    /// Thermostat is 0, so a zone without this set reads as a thermostat.
    /// </summary>
    public enum ThermostatModelType
    {
        Thermostat = 0,
        HotWater = 1,

        // Members the facades and the app use by these names.
        Generic = 2,
        HeatOnly = 3,
        HeatingHotWater = 4,
        Normal = 5,
        Unknown = 6,
        Wcf = 7,
        Zone = 8,

        // The facades and the app name the hot water types in other words as well.
        DHW = HotWater, DomesticHotWater = HotWater, HeatingDHW = HeatingHotWater
    }
}
