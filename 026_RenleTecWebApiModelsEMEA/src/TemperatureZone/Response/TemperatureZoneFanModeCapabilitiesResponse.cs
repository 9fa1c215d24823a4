/*
 * Describes one fan mode a zone allows; zone installation info returns a list of these as its
 * allowed fan modes.
 */
using RenleTec.WebApi.Models.EMEA.TemperatureZone.Enums;
namespace RenleTec.WebApi.Models.EMEA.TemperatureZone.Response
{
    public class TemperatureZoneFanModeCapabilitiesResponse
    {
        public TemperatureZoneFanModeCapabilitiesResponse()
        {
        }
                
        /// <summary>
        /// Fan mode.
        /// </summary>        
        public TemperatureZoneFanMode FanMode { get; set; }
    }
}
