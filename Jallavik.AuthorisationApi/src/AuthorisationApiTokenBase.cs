/*
 * Holds the token fields that requests and responses share; the refresh and revoke calls take this
 * type directly, and refresh needs RefreshToken set.
 */
namespace Jallavik.AuthorisationApi
{
    public class AuthorisationApiTokenBase
    {
        public string AccessToken { get; set; }
        public string RefreshToken { get; set; }
        public bool Reauthenticated { get; set; }
        public string UserId { get; set; }
        public string RedirectUri { get; set; }
        public string AuthorizationCode { get; set; }
        public string GrantType { get; set; }
        /// <summary>
        /// Held as text, so any numeric use needs parsing first.
        /// </summary>
        public string ExpiresIn { get; set; }
        public string ResourceUri { get; set; }
    }
}
