/*
 * Request carrying the old and new password strings for a password change.
 */
namespace RenleTec.WebApi.Models.EMEA.UserAccount.Requests
{
    public class ChangePasswordRequest
    {
        public string OldPassword { get; set; }
        public string NewPassword { get; set; }
    }
}
