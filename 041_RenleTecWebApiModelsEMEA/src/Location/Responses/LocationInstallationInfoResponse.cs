/*
 * Pairs a LocationResponse with a list of GatewayInstallationInfoResponse entries, so one response
 * nests both location and gateway installation data.
 */
using System.Collections.Generic;
using RenleTec.WebApi.Models.EMEA.Gateway.Responses;

namespace RenleTec.WebApi.Models.EMEA.Location.Responses
{
    public class LocationInstallationInfoResponse
    {
        public LocationResponse LocationInfo { get; set; }
        public List<GatewayInstallationInfoResponse> Gateways { get; set; }
    }
}
