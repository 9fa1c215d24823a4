/*
 * Request body pairing a password reset key with the new password.
 */
namespace RenleTec.WebApi.Models.Requests
{
    public class PasswordResetRequest
    {
        public string PasswordResetKey { get; set; }

        public string NewPassword { get; set; }
    }
}
