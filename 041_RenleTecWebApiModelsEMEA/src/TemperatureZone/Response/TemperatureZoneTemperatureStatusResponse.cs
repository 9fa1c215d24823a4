/*
 * Zone temperature reading; Temperature is nullable, and IsAvailable flags whether a reading
 * exists.
 */
namespace RenleTec.WebApi.Models.EMEA.TemperatureZone.Response
{
    public class TemperatureZoneTemperatureStatusResponse
    {
        public decimal? Temperature { get; set; }
        public bool IsAvailable { get; set; }
    }
}
