/*
 * Requests one location by Id for a user; UserId hides the inherited one.
 */
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.Web
{
    public class GetLocationRequest : AuthorisationTokenBase
    {
        public string Id { get; set; }
        public string UserId { get; set; }
    }
}
