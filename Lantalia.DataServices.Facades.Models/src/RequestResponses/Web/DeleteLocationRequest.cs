/*
 * Identifies a location to delete by Id, along with a gateway id.
 */
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.Web
{
    public class DeleteLocationRequest : AuthorisationTokenBase
    {
        public string Id { get; set; }
        public string GatewayId { get; set; }
    }
}
