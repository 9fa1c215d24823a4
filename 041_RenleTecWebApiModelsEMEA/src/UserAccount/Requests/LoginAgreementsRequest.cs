/*
 * Two consent flags sent at login; both are plain bools, so an unset one reads as false.
 */
namespace RenleTec.WebApi.Models.EMEA.UserAccount.Requests
{
    public class LoginAgreementsRequest
    {
        public bool MarketingCommunicationAllowed { get; set; }
        public bool PersonalInformation3RdParties { get; set; }
    }
}
