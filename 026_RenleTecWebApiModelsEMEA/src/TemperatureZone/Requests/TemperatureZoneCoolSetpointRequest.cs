using System;
using RenleTec.WebApi.Models.EMEA.TemperatureZone.Enums;
namespace RenleTec.WebApi.Models.EMEA.TemperatureZone.Requests
{
    /// <summary>
    /// Request body for changing a zone's cooling setpoint.
    /// </summary>
    public class TemperatureZoneCoolSetpointRequest
    {
        /// <summary>
        /// Parameterless so that serializers can create the object.
        /// </summary>
        public TemperatureZoneCoolSetpointRequest()
        {
        }
                
        /// <summary>
        /// Target cooling temperature.[Celsius]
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
