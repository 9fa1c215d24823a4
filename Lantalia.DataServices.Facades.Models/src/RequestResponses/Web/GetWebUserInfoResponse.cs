/*
 * Returns a web user's profile: names, postal address, country id and name, and language.
 */
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.Web
{
    public class GetWebUserInfoResponse : AuthorisationTokenBase
    {
        public string UserId { get; set; }
        public string Username { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string StreetAddress { get; set; }
        public string City { get; set; }
        public string Postcode { get; set; }
        public string CountryId { get; set; }
        public string CountryName { get; set; }
        /// <summary>
        /// This is a string, not the UserLanguage enum; EnumHelper's GetUserLanguage and
        /// GetUserLanguageCode convert strings to and from that enum.
        /// </summary>
        public string UserLanguage { get; set; }
    }
}
