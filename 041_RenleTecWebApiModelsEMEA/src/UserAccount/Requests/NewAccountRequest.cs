using RenleTec.WebApi.Models.EMEA.Common.Enums;

namespace RenleTec.WebApi.Models.EMEA.UserAccount.Requests
{
    /// <summary>
    /// A new user's account details and password, sent without a token to create the account.
    /// </summary>
    public class NewAccountRequest
    {
        public string Username { get; set; }
        public string Password { get; set; }
        public string Firstname { get; set; }
        public string Lastname { get; set; }
        public string StreetAddress { get; set; }
        public string City { get; set; }
        public string Postcode { get; set; }
        public Country? Country { get; set; }
        public Language? Language { get; set; }
        public string InvitationKey { get; set; }
        public bool? MarketingCommunicationAllowed { get; set; }
        public bool? PersonalInformation3RdParties { get; set; }
    }
}
