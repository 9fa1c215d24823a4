using System;
using RenleTec.WebApi.Models.EMEA.TemperatureZone.Enums;
namespace RenleTec.WebApi.Models.EMEA.TemperatureZone.Response
{
    /// <summary>
    /// Heating setpoint status. The target temperature is not nullable and reads 0 when it is
    /// absent.
    /// </summary>
    public class TemperatureZoneHeatSetpointStatusResponse
    {
        public TemperatureZoneHeatSetpointStatusResponse()
        {
        }
                
        /// <summary>
        /// Target temperature setpoint.[Celsius]
        /// </summary>
        public decimal TargetTemperature { get; set; }
                
        /// <summary>
        /// Represent current setpoint mode.
        /// </summary>
        public TemperatureZoneSetpointMode SetpointMode { get; set; }

        /// <summary>
        /// Time until override is in force.
        /// </summary>

        public DateTime? Until { get; set; }
    }
}
