/*
 * Carries only the username a forgot-password request is for.
 */
namespace RenleTec.WebApi.Models.EMEA.UserAccount.Requests
{
    public class ForgotPasswordRequest
    {
        public string Username { get; set; }
    }
}
