/*
 * Asks for a friend's location permissions, given the user id and the friend id.
 */
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.Web
{
    public class FriendLocationPermissionRequest : AuthorisationTokenBase
    {
        public string UserId { get; set; }
        public string FriendId { get; set; }
    }
}
