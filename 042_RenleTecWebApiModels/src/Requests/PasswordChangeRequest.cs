/*
 * Request body holding the old and the new password strings.
 */
namespace RenleTec.WebApi.Models.Requests
{
    public class PasswordChangeRequest
    {
        public string OldPassword { get; set; }

        public string NewPassword { get; set; }
    }
}
