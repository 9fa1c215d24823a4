using System;
using RenleTec.WebApi.Models.EMEA.TemperatureZone.Enums;
namespace RenleTec.WebApi.Models.EMEA.TemperatureZone.Requests
{
    /// <summary>
    /// Request body that sets heating and cooling setpoints together in one override.
    /// </summary>
    public class TemperatureZoneSingleSetpointRequest
    {
        public TemperatureZoneSingleSetpointRequest()
        {
        }
                
        /// <summary>
        /// Target heating temperature.[Celsius]
        /// </summary>        
        public decimal? HeatSetpointValue { get; set; }

        /// <summary>
        /// Target cooling temperature. [Celsius]
        /// </summary>

        public decimal? CoolSetpointValue { get; set; }

        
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
