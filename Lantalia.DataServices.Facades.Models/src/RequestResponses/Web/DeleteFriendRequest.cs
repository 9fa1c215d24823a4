/*
 * Names the user and the friend to remove, both by id.
 */
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.Web
{
    public class DeleteFriendRequest : AuthorisationTokenBase
    {
        public string UserId { get; set; }
        public string FriendId { get; set; }
    }
}
