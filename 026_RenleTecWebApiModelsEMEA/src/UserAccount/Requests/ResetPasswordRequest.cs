namespace RenleTec.WebApi.Models.EMEA.UserAccount.Requests
{
    /// <summary>
    /// Request body that completes a password reset by using the reset key.
    /// </summary>
    public class ResetPasswordRequest
    {
        public ResetPasswordRequest()
        {
        }
        
        /// <summary>
        /// Key identifying the password reset
        /// </summary>
        public string PasswordResetKey { get; set; }

        /// <summary>
        /// New password
        /// </summary>
        public string NewPassword { get; set; }
    }
}
