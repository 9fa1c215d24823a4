/*
 * A gateway's identity together with installation info for each temperature control system on it.
 */
using System.Collections.Generic;
using RenleTec.WebApi.Models.EMEA.TemperatureControl.Responses;

namespace RenleTec.WebApi.Models.EMEA.Gateway.Responses
{
    public class GatewayInstallationInfoResponse
    {
        public GatewayResponse GatewayInfo { get; set; }
        public List<TemperatureControlSystemInstallationInfoResponse> TemperatureControlSystems { get; set; }
    }
}
