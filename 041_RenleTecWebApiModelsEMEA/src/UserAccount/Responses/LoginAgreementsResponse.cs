/*
 * Returns the same two consent flags as LoginAgreementsRequest, as plain bools.
 */
namespace RenleTec.WebApi.Models.EMEA.UserAccount.Responses
{
    public class LoginAgreementsResponse
    {
        public bool MarketingCommunicationAllowed { get; set; }
        public bool PersonalInformation3RdParties { get; set; }
    }
}
