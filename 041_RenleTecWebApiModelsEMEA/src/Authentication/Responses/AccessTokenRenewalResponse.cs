/*
 * Result of renewing an access token; unlike LoginResponse, it carries no refresh token.
 */
using RenleTec.WebApi.Models.EMEA.UserAccount.Responses;

namespace RenleTec.WebApi.Models.EMEA.Authentication.Responses
{
    [RequiredRolesEMEA("EMEAV1")]
    public partial class AccessTokenRenewalResponse
    {
        public string AccessToken { get; set; }

        public int ExpiresIn { get; set; }
        public UserAccountResponse UserInfo { get; set; }

        /// <summary>
        /// Nullable, so an unknown acceptance state can be told apart from false.
        /// </summary>
        public bool? LatestEulaAccepted { get; set; } 
    }
}
