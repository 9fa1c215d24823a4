namespace Lantalia.DataServices.Facades.Models.Enums
{
    /// <summary>
    /// Thermostat is 0, so a zone without this set reads as a thermostat.
    /// </summary>
    public enum ThermostatModelType
    {
        Thermostat = 0,
        HotWater = 1
    }
}
