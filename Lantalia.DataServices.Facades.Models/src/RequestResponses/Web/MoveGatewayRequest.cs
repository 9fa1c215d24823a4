/*
 * Moves the given gateway object to the location with LocationId.
 */
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.Web
{
    public class MoveGatewayRequest : AuthorisationTokenBase
    {
        public Gateway Gateway { get; set; }
        public string LocationId { get; set; }
    }
}
