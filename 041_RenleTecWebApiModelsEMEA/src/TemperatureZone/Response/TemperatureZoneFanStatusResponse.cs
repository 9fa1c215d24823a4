/*
 * Zone fan status: the current fan mode and whether it can be changed, both nullable.
 */
using RenleTec.WebApi.Models.EMEA.TemperatureZone.Enums;

namespace RenleTec.WebApi.Models.EMEA.TemperatureZone.Response
{
    public class TemperatureZoneFanStatusResponse
    {
        public TemperatureZoneFanMode? FanMode { get; set; }
        public bool? CanBeChanged { get; set; }
    }
}
