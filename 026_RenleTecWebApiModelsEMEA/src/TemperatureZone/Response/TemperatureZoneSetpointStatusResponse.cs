using System;
using RenleTec.WebApi.Models.EMEA.TemperatureZone.Enums;
namespace RenleTec.WebApi.Models.EMEA.TemperatureZone.Response
{
    /// <summary>
    /// Current setpoint override status, covering both heating and cooling targets.
    /// </summary>
    public class TemperatureZoneSetpointStatusResponse
    {
        public TemperatureZoneSetpointStatusResponse()
        {
        }
                
        /// <summary>
        /// Target heating temperature status.
        /// [Celsius]
        /// </summary>
        public Decimal? TargetHeatTemperature { get; set; }
                
        /// <summary>
        /// Target cooling temperature status.
        /// [Celsius]
        /// </summary>
        public Decimal? TargetCoolTemperature { get; set; }

        /// <summary>
        /// Represent setpoint override mode.
        /// </summary>
        public TemperatureZoneSetpointMode SetpointMode { get; set; }

        /// <summary>
        /// Date which setpoint mode is valid.
        /// Can be null, which indicates that status will be valid untill mode changes
        /// </summary>
        public DateTime? Until { get; set; }
    }
}
