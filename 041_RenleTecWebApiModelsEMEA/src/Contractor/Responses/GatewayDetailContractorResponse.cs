/*
 * One gateway in the contractor view: its ids, WiFi and liveness flags, the control systems behind
 * it and its active faults.
 */
using System.Collections.Generic;
using RenleTec.WebApi.Models.EMEA.Common.Responses;

namespace RenleTec.WebApi.Models.EMEA.Contractor.Responses
{
    public partial class GatewayDetailContractorResponse
    {
        public string GatewayId { get; set; }

        public string Mac { get; set; }

        /// <summary>
        /// Spelled IsWifi here but IsWiFi in GatewayResponse.
        /// </summary>
        public bool IsWifi { get; set; }

        public bool IsAlive { get; set; }

        public List<TemperatureControlSystemDetailContractorResponse> TemperatureControlSystems { get; set; }

        public List<ActiveFaultResponse> ActiveFaults { get; set; }
    }
}
