/*
 * Request to add a friend by user name, with a list of location ids and a comment.
 */
using System.Collections.Generic;

namespace RenleTec.WebApi.Models.EMEA.UserAccount.Requests
{
    public class NewFriendRequest
    {
        public string UserName { get; set; }
        public List<string> LocationIds { get; set; }
        public string Comment { get; set; }
    }
}
