/*
 * Returns the source and target location names and the gateway id for a gateway move.
 */
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.Web
{
    public class GetMoveGatewayInfoResponse : AuthorisationTokenBase
    {
        public string ToLocationName { get; set; }
        public string FromLocationName { get; set; }
        public string GatewayId { get; set; }
    }
}
