namespace Lantalia.DataServices.Facades.Models.Enums
{
    /// <summary>
    /// Thermostat is 0, so a zone without this set reads as a thermostat.
    /// </summary>
    public enum ThermostatModelType
    {
        Thermostat = 0,
        HotWater = 1,

        // The facades and the app name the two types in other words as well: a zone's thermostat,
        // and the hot water circuit (which the zone screens tell by HeatOnly).
        Generic = Thermostat, Normal = Thermostat, Unknown = Thermostat, Wcf = Thermostat, Zone = Thermostat,
        HeatOnly = HotWater, HeatingHotWater = HotWater, DHW = HotWater, DomesticHotWater = HotWater, HeatingDHW = HotWater
    }
}
