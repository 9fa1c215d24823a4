/*
 * Requests all locations for one user id.
 */
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.Web
{
    public class LocationsRequest : AuthorisationTokenBase
    {
        public string UserId { get; set; }
    }
}
