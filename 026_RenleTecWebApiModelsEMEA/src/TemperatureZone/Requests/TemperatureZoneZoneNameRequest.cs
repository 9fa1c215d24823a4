/*
 * Carries a new name for a temperature zone; the constructor sets nothing, so NewZoneName starts
 * null.
 */
namespace RenleTec.WebApi.Models.EMEA.TemperatureZone.Requests
{
    public class TemperatureZoneZoneNameRequest
    {
        public TemperatureZoneZoneNameRequest()
        {
        }
        
        /// <summary>
        /// New name for zone.
        /// </summary>        
        public string NewZoneName { get; set; }
    }
}
