/*
 * Removes one user's access to one location, both given by id.
 */
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.Web
{
    public class RemoveAccessToLocationRequest : AuthorisationTokenBase
    {
        public string UserId { get; set; }
        public string LocationId { get; set; }
    }
}
