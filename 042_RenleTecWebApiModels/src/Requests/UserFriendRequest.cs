using System.Collections.Generic;

namespace RenleTec.WebApi.Models.Requests
{
    /// <summary>
    /// Request to setup a new User Friend relationship.
    /// </summary>
    public class UserFriendRequest
    {
        /// <summary>
        /// The UserName of the new Friend.
        /// </summary>
        public string UserName { get; set; }

        
        /// <summary>
        /// List of Location Ids to share.
        /// </summary>
        public List<int> LocationIds { get; set; }

        
        /// <summary>
        /// Comments on the relationship.
        /// </summary>
        public string Comment { get; set; }
    }
}
