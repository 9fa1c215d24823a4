/*
 * Invites a user name to share the listed locations, with a comment; its UserId hides the
 * inherited one.
 */
using System.Collections.Generic;
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.Web
{
    public class CreateFriendRequest : AuthorisationTokenBase
    {
        public string UserId { get; set; }
        public string Comment { get; set; }
        public List<string> LocationIds { get; set; }
        public string Username { get; set; }
    }
}
