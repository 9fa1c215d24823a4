/*
 * Carries a user id, a location id and whether that user owns the location.
 */
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.Web
{
    public class FriendsLocationPermissions : AuthorisationTokenBase
    {
        public string UserId { get; set; }
        public string LocationId { get; set; }
        public bool IsLocationOwner { get; set; }
    }
}
