using System;
using System.Collections.Generic;
using RenleTec.WebApi.Models.EMEA.Common.Responses;
using RenleTec.WebApi.Models.EMEA.TemperatureZone.Enums;
using RenleTec.WebApi.Models.EMEA.Location.Responses;
namespace RenleTec.WebApi.Models.EMEA.TemperatureZone.Response
{
    /// <summary>
    /// Live status of one zone, including its temperature, faults, setpoints and fan state.
    /// </summary>
    public class TemperatureZoneStatusResponse
    {
        public TemperatureZoneStatusResponse()
        {
        }
                
        /// <summary>
        /// Tzs zone id.
        /// </summary>        
        public String ZoneId { get; set; }


        /// <summary>
        /// Represent current temperature status.
        /// </summary>
        public TemperatureZoneTemperatureStatusResponse TemperatureStatus { get; set; }

        /// <summary>
        /// List of active faults.
        /// </summary>
        public List<ActiveFaultResponse> ActiveFaults { get; set; }

        /// <summary>
        /// Represents overrides heating mode.
        /// </summary>
        public TemperatureZoneHeatSetpointStatusResponse HeatSetpointStatus { get; set; }
                
        /// <summary>
        /// Represents all setpoint overrides.
        /// </summary>        
        public TemperatureZoneSetpointStatusResponse SetpointStatus { get; set;}

        /// <summary>
        /// Zone friendly name.
        /// </summary>
        public String Name { get; set; }

        /// <summary>
        /// Represent current heat fan mode.
        /// </summary>
        public TemperatureZoneFanStatusResponse FanStatus { get; set; }
    }
}
