/*
 * Carries only the username whose activation is to be resent.
 */
namespace RenleTec.WebApi.Models.EMEA.UserAccount.Requests
{
    public class ResendActivationRequest
    {
        public string Username { get; set; }
    }
}
