namespace RenleTec.WebApi.Models.EMEA.UserAccount.Requests
{
    /// <summary>
    /// Request body for a password change made by a signed-in user.
    /// </summary>
    public class ChangePasswordRequest
    {
        public ChangePasswordRequest()
        {
        }
        
        /// <summary>
        /// The existing password of the user.
        /// </summary>        
        public string OldPassword { get; set; }

        /// <summary>
        /// New password
        /// </summary>

        public string NewPassword { get; set; }
    }
}
