/*
 * Returns a friend's id alongside the inherited token fields.
 */
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.Web
{
    public class AccountFriendResponse: AuthorisationTokenBase
    {
        public string FriendId { get; set; }
    }
}
