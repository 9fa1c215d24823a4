namespace RenleTec.WebApi.Models.EMEA.TemperatureZone.Response
{
    /// <summary>
    /// Measured zone temperature. Read IsAvailable first, because Temperature can be null.
    /// </summary>
    public class TemperatureZoneTemperatureStatusResponse
    {
        public TemperatureZoneTemperatureStatusResponse()
        {
        }        
        /// <summary>
        /// Represent current temperature in zone.
        /// </summary>
        public decimal? Temperature { get; set; }

        /// <summary>
        /// Represent temperature status.
        /// </summary>
        public bool IsAvailable { get; set; }
    }
}
