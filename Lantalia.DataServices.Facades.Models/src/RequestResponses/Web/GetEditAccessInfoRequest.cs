/*
 * Asks for access information for one user and friend pair, both given by id.
 */
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.Web
{
    public class GetEditAccessInfoRequest : AuthorisationTokenBase
    {
        public string UserId { get; set; }
        public string FriendId { get; set; }
    }
}
