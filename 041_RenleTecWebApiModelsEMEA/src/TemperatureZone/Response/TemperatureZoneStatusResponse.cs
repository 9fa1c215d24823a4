/*
 * Runtime status of one zone keyed by ZoneId: measured temperature status, active faults, name,
 * fan status and two setpoint views.
 */
using System.Collections.Generic;
using RenleTec.WebApi.Models.EMEA.Common.Responses;
using RenleTec.WebApi.Models.EMEA.TemperatureZone.Enums;

namespace RenleTec.WebApi.Models.EMEA.TemperatureZone.Response
{
    public class TemperatureZoneStatusResponse
    {
        public string ZoneId { get; set; } 
        public TemperatureZoneTemperatureStatusResponse TemperatureStatus { get; set; }
        public List<ActiveFaultResponse> ActiveFaults { get; set; }
        /// <summary>
        /// HeatSetpointStatus carries one target, while SetpointStatus below carries heat and cool
        /// targets separately; a zone status has room for both.
        /// </summary>
        public TemperatureZoneHeatSetpointStatusResponse HeatSetpointStatus { get; set; }
        public TemperatureZoneSetpointStatusResponse SetpointStatus { get; set; }
        public string Name { get; set; }
        public TemperatureZoneFanStatusResponse FanStatus { get; set; }
    }
}
