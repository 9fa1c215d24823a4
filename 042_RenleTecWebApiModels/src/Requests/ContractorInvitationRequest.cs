/*
 * Request body carrying a contractor portal id, a username and a token, all as strings.
 */
namespace RenleTec.WebApi.Models.Requests
{
    public class ContractorInvitationRequest
    {
        public string ContractorPortalId { get; set; }

        public string Username { get; set; }

        public string Token { get; set; }
    }
}
