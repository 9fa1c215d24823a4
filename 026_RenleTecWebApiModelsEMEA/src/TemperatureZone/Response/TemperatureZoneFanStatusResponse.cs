using RenleTec.WebApi.Models.EMEA.TemperatureZone.Enums;
namespace RenleTec.WebApi.Models.EMEA.TemperatureZone.Response
{
    /// <summary>
    /// Current fan state of a zone. Both fields can be null when the value is not known.
    /// </summary>
    public class TemperatureZoneFanStatusResponse
    {
        public TemperatureZoneFanStatusResponse()
        {
        }
                
        /// <summary>
        /// Current fan mode.
        /// If set to null, value is not available.
        /// </summary>
        public TemperatureZoneFanMode? FanMode { get; set; }

        /// <summary>
        /// Determines if current zone can be changed.
        /// </summary>

        public bool? CanBeChanged { get; set; }
    }
}
