/*
 * Status of one location, given as a list of its gateways' statuses.
 */
using System.Collections.Generic;
using RenleTec.WebApi.Models.EMEA.Gateway.Responses;


namespace RenleTec.WebApi.Models.EMEA.Location.Responses
{
    public partial class LocationStatusResponse
    {
        public string LocationId { get; set; }
        public List<GatewayStatusResponse> Gateways { get; set; }
    }
}
