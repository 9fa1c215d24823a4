/*
 * Carries only a username for resending account activation.
 */
namespace RenleTec.WebApi.Models.EMEA.UserAccount.Requests
{
    public class ResendActivationRequest
    {
        public ResendActivationRequest()
        {
        }
        public string Username { get; set; }
    }
}
