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
        DHW = 2,
        DomesticHotWater = 3,
        Generic = 4,
        HeatOnly = 5,
        HeatingDHW = 6,
        HeatingHotWater = 7,
        Normal = 8,
        Unknown = 9,
        Wcf = 10,
        Zone = 11
    }
}
