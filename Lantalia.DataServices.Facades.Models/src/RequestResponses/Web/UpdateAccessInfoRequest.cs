/*
 * Changes a friend's access in one request, for the given user and friend: ids of locations to
 * grant, ids of locations to remove, and a comment.
 */
using System.Collections.Generic;
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.Web
{
    public class UpdateAccessInfoRequest : AuthorisationTokenBase
    {
        public List<string> GrantAccessToLocationIds { get; set; }
        public List<string> RemoveAccessToLocationsIds { get; set; }
        public string Comments { get; set; }
        public string FriendId { get; set; }
        public string UserId { get; set; }
    }
}
