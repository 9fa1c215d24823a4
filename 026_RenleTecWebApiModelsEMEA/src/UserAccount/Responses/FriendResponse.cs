namespace RenleTec.WebApi.Models.EMEA.UserAccount.Responses
{
    /// <summary>
    /// A friend of the user. Which name fields are filled depends on IsRegistered.
    /// </summary>
    public class FriendResponse
    {
        public FriendResponse()
        {
        }
                
        /// <summary>
        /// The id of the friend user.
        /// </summary>        
        public string FriendId { get; set; }

        /// <summary>
        /// The first name of the friend if available.
        /// Only applicable if friend flag IsRegistered is true.
        /// </summary>

        public string Firstname { get; set; }

        /// <summary>
        /// The last name of the friend if available.
        /// If IsRegistered is true then will return friend last name
        /// else it will be the Customer's saved last name for the given friend.
        /// </summary>
        public string Lastname { get; set; }

        /// <summary>
        /// A comment identifying this friend.
        /// </summary>
        public string Comments { get; set; }

        /// <summary>
        /// The username of the friend.
        /// </summary>
        public string Username { get; set; }

        /// <summary>
        /// Indicates if the friend is registered in the system.
        /// If IsRegistered is true: Friend has registered account and shares location
        /// else IsRegistered is false: Customer has set up a friend by email address but friend has not registered.
        /// </summary>

        public bool IsRegistered { get; set; }

    }
}
