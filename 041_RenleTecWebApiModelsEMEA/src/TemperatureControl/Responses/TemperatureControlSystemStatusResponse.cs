/*
 * Runtime status of one temperature control system keyed by SystemId: a status per zone, the DHW
 * status, active faults and the current system mode status.
 */
using RenleTec.WebApi.Models.EMEA.DomesticHotWater.Responses;
using System.Collections.Generic;
using RenleTec.WebApi.Models.EMEA.Common.Responses;
using RenleTec.WebApi.Models.EMEA.TemperatureZone.Response;

namespace RenleTec.WebApi.Models.EMEA.TemperatureControl.Responses
{
    public class TemperatureControlSystemStatusResponse
    {
        public string SystemId { get; set; }
        public List<TemperatureZoneStatusResponse> Zones { get; set; }
        public DomesticHotWaterStatusResponse DHW { get; set; }
        /// <summary>
        /// Uses the shared ActiveFaultResponse type, the same one zone statuses use for their
        /// faults.
        /// </summary>
        public List<ActiveFaultResponse> ActiveFaults { get; set; }
        public TemperatureControlSystemModeStatusResponse SystemModeStatus { get; set; }
    }
}
