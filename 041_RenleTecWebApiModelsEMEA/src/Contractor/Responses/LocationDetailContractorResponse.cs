/*
 * Top of the contractor detail tree: the location info, then its gateways, which in turn nest
 * systems, zones and hot water.
 */
using System.Collections.Generic;

namespace RenleTec.WebApi.Models.EMEA.Contractor.Responses
{
    public partial class LocationDetailContractorResponse
    {
        public LocationContractorResponse LocationInfo { get; set; }
        
        public List<GatewayDetailContractorResponse> Gateways { get; set; }
    }
}
