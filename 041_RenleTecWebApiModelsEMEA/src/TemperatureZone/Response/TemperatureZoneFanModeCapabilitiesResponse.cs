/*
 * Wraps one fan mode; a list of these forms AllowedFanModes in
 * TemperatureZoneInstallationInfoResponse.
 */
using RenleTec.WebApi.Models.EMEA.TemperatureZone.Enums;

namespace RenleTec.WebApi.Models.EMEA.TemperatureZone.Response
{
    public class TemperatureZoneFanModeCapabilitiesResponse
    {
        public TemperatureZoneFanMode FanMode { get; set; }
    }
}
