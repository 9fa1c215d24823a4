using System.Collections.Generic;
namespace RenleTec.WebApi.Models.EMEA.UserAccount.Requests
{
    /// <summary>
    /// Request body for adding a friend and choosing which locations generate notifications.
    /// </summary>
    public class NewFriendRequest
    {
        public NewFriendRequest()
        {
        }
        
        /// <summary>
        /// Username of the friend being added.
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// Id's of all locations for which notifications should be generated.
        /// </summary>        
        public List<string> LocationIds { get; set; }

        /// <summary>
        /// A comment identifying this friend.
        /// </summary>
        public string Comment { get; set; }
    }
}
