/*
 * Asks about moving a gateway, given its MAC, the target location id and the user id.
 */
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.Web
{
    public class GetMoveGatewayInfoRequest : AuthorisationTokenBase
    {
        public string GatewayMac { get; set; }
        public string ToLocationId { get; set; }
        public string UserId { get; set; }
    }
}
