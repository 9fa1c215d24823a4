using RenleTec.WebApi.Models.EMEA.Common.Enums;

namespace RenleTec.WebApi.Models.EMEA.UserAccount.Requests
{
    /// <summary>
    /// The signed-in user's changed account details, sent as the body of a user account update.
    /// </summary>
    public class EditAccountRequest
    {
        public string Username { get; set; }
        public string Firstname { get; set; }
        public string Lastname { get; set; }
        public string StreetAddress { get; set; }
        public string City { get; set; }
        public string Postcode { get; set; }
        public Country? Country { get; set; }
        public Language? Language { get; set; }
    }
}
