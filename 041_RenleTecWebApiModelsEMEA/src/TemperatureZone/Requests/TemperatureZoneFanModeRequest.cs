/*
 * Carries one fan mode; FanMode is a non-nullable enum, so an unset value reads as the enum's
 * default.
 */
using RenleTec.WebApi.Models.EMEA.TemperatureZone.Enums;

namespace RenleTec.WebApi.Models.EMEA.TemperatureZone.Requests
{
    public class TemperatureZoneFanModeRequest
    {
        public TemperatureZoneFanMode FanMode { get; set; }
    }
}
