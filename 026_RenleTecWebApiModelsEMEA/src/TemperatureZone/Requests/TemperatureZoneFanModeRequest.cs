/*
 * Carries one fan mode for a zone; the non-nullable enum property always holds a value, never
 * null.
 */
using RenleTec.WebApi.Models.EMEA.TemperatureZone.Enums;
namespace RenleTec.WebApi.Models.EMEA.TemperatureZone.Requests
{
    public class TemperatureZoneFanModeRequest
    {
        public TemperatureZoneFanModeRequest()
        {
        }
        
        /// <summary>
        /// FanMode.
        /// </summary>        
        public TemperatureZoneFanMode FanMode { get; set; }
    }
}
