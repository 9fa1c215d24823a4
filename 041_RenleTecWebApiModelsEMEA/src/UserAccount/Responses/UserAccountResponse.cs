/*
 * Holds the signed-in user's account as the API returns it, including the UserId that the account
 * requests lack.
 */
using RenleTec.WebApi.Models.EMEA.Common.Enums;

namespace RenleTec.WebApi.Models.EMEA.UserAccount.Responses
{
    /// <summary>
    /// The signed-in user's account, also the owner of a location.
    /// </summary>
    public class UserAccountResponse
    {
        public string UserId { get; set; }
        public string Username { get; set; }
        public string Firstname { get; set; }
        public string Lastname { get; set; }
        public string StreetAddress { get; set; }
        public string City { get; set; }
        public string Postcode { get; set; }
        /// <summary>
        /// Unlike the nullable Country and Language of the account requests, these always hold a
        /// value, and an unset one reads as the enum's default.
        /// </summary>
        public Country Country { get; set; }
        public Language Language { get; set; }
    }
}
