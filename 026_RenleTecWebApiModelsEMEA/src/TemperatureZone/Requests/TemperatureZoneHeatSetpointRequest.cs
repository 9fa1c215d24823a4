using System;
using RenleTec.WebApi.Models.EMEA.TemperatureZone.Enums;
namespace RenleTec.WebApi.Models.EMEA.TemperatureZone.Requests
{
    /// <summary>
    /// Request body for changing a zone's heating setpoint. Every field is nullable, so an absent
    /// value arrives as null and not as zero.
    /// </summary>
    public class TemperatureZoneHeatSetpointRequest
    {
        public TemperatureZoneHeatSetpointRequest()
        {
        }
                
        /// <summary>
        /// Target heating temperature.
        /// [Celsius]
        /// </summary>        
        public decimal? HeatSetpointValue { get; set; }
                
        /// <summary>
        /// Setpoint mode.       
        /// </summary>
        public TemperatureZoneSetpointMode? SetpointMode { get; set; }

        /// <summary>
        /// Time in which the settings will be in force.
        /// </summary>
       
        public DateTime? TimeUntil { get; set; }
    }
}
