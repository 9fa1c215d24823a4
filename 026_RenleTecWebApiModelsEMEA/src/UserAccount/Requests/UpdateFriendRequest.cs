namespace RenleTec.WebApi.Models.EMEA.UserAccount.Requests
{
    /// <summary>
    /// Request body for updating the comment on a friend.
    /// </summary>
    public class UpdateFriendRequest
    {
        public UpdateFriendRequest()
        {
        }
        
        /// <summary>
        /// Comment about specified friend.
        /// </summary>
        public string Comment { get; set; }
    }
}
