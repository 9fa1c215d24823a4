/*
 * Pairs a password reset key with the new password to set.
 */
namespace RenleTec.WebApi.Models.EMEA.UserAccount.Requests
{
    public class ResetPasswordRequest
    {
        public string PasswordResetKey { get; set; }
        public string NewPassword { get; set; }
    }
}
