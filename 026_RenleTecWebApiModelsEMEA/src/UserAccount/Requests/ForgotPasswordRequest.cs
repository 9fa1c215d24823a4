/*
 * Carries only a username for a forgotten-password request.
 */
namespace RenleTec.WebApi.Models.EMEA.UserAccount.Requests
{
    public class ForgotPasswordRequest
    {
        public ForgotPasswordRequest()
        {
        }
        public string Username { get; set; }
    }
}
