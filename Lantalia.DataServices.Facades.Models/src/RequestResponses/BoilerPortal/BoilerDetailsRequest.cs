/*
 * Identifies a boiler by gateway, location and contractor ids to fetch its details; all three are
 * plain strings.
 */
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.BoilerPortal
{
    public class BoilerDetailsRequest : AuthorisationTokenBase
    {
        public string GatewayId { get; set; }
        public string LocationId { get; set; }
        public string ContractorId { get; set; }
    }
}
