/*
 * Plain data holder for the token-exchange fields that the authorisation request and response
 * types here inherit; it has no logic, so every value is set by its caller.
 */
namespace Honeywell.DataServices.Common.Facades.Models
{
    public class AuthorisationTokenBase
    {
        public string AccessToken { get; set; }
        public string RefreshToken { get; set; }
        /// <summary>
        /// A plain bool, so it reads false unless set.
        /// </summary>
        public bool Reauthenticated { get; set; }
        public string UserId { get; set; }
        public string RedirectUri { get; set; }
        public string AuthorizationCode { get; set; }
        public string GrantType { get; set; }
        public string ExpiresIn { get; set; }
        public string ResourceUri { get; set; }
    }
}
