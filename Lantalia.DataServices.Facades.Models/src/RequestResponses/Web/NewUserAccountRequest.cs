/*
 * Sign-up data for a new account: name, email, password, an invitation key, address, country and
 * language as enums, and two consent flags. It does not derive from AuthorisationTokenBase, so it
 * carries no token.
 */
using Lantalia.DataServices.Facades.Models.Enums;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.Web
{
    /// <summary>
    /// A new account's details; Email is the username.
    /// </summary>
    public class NewUserAccountRequest
    {
        public string Firstname { get; set; }
        public string Lastname { get; set; }
        public string Email { get; set; }
        public string Password { get; set; }
        public string InvitationKey { get; set; }
        public string StreetAddress { get; set; }
        public string City { get; set; }
        public string Postcode { get; set; }
        public Country Country { get; set; }
        public UserLanguage UserLanguage { get; set; }
        public bool MarketingCommunicationAllowed { get; set; }
        public bool PersonalInformation3RdParties { get; set; }
    }
}
