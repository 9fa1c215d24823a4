/*
 * Zone kinds numbered implicitly 0 to 6, with Unknown at 0 as the default value.
 */
namespace RenleTec.WebApi.Models.EMEA.TemperatureZone.Enums
{
    public enum TemperatureZoneType
    {
        Unknown = 0,
        ZoneTemperatureControl,
        RadiatorZone,
        UnderfloorHeating,
        ZoneValves,
        MixingValve,
        Thermostat
    }
}
