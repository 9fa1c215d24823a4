/*
 * Carries the account fields a user can edit, with the token from AuthorisationTokenBase. Country
 * and UserLanguage are enum values, unlike GetUserInfoResponse, which adds a display CountryName.
 */
using Lantalia.DataServices.Facades.Models.Enums;
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.Shared
{
    /// <summary>
    /// The account details the user edits; Email is the username.
    /// </summary>
    public class UpdateUserInfoRequest : AuthorisationTokenBase
    {
        public string Firstname { get; set; }
        public string Lastname { get; set; }
        public string StreetAddress { get; set; }
        public string City { get; set; }
        public string Postcode { get; set; }
        public Country Country { get; set; }
        public UserLanguage UserLanguage { get; set; }
        public string Email { get; set; }
    }
}
