using Lantalia.DataServices.Facades.Models.Enums;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.Shared
{
    /// <summary>
    /// The user's account details as the app shows them; CountryName is the display text of
    /// CountryId.
    /// </summary>
    public class GetUserInfoResponse : AuthorisationTokenBase
    {
        public string UserId { get; set; }
        public string Username { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string StreetAddress { get; set; }
        public string City { get; set; }
        public string Postcode { get; set; }
        public Country CountryId { get; set; }
        public string CountryName { get; set; }
        public UserLanguage UserLanguage { get; set; }
    }
}
