/*
 * Request body holding the new name for a temperature zone.
 */
namespace RenleTec.WebApi.Models.EMEA.TemperatureZone.Requests
{
    public class TemperatureZoneZoneNameRequest
    {
        public string NewZoneName { get; set; }
    }
}
