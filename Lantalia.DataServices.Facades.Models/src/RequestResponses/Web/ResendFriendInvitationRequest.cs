/*
 * Resends a user's invitation to a friend, both given by id.
 */
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.Web
{
    public class ResendFriendInvitationRequest : AuthorisationTokenBase
    {
        public string UserId { get; set; }
        public string FriendId { get; set; }
    }
}
