/*
 * Status of one gateway: the status of each control system on it plus the gateway's own active
 * faults.
 */
using System.Collections.Generic;
using RenleTec.WebApi.Models.EMEA.Common.Responses;
using RenleTec.WebApi.Models.EMEA.TemperatureControl.Responses;


namespace RenleTec.WebApi.Models.EMEA.Gateway.Responses
{
    public class GatewayStatusResponse
    {
        /// <summary>
        /// Identifies which gateway the nested statuses belong to.
        /// </summary>
        public string GatewayId { get; set; }
        public List<TemperatureControlSystemStatusResponse> TemperatureControlSystems { get; set; }
        public List<ActiveFaultResponse> ActiveFaults { get; set; }
    }
}
