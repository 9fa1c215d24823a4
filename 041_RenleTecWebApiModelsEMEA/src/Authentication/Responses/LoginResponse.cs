/*
 * Login result holding the access token, its integer lifetime, a refresh token, the account
 * details and a nullable EULA flag.
 */
using RenleTec.WebApi.Models.EMEA.UserAccount.Responses;

namespace RenleTec.WebApi.Models.EMEA.Authentication.Responses
{
    [RequiredRolesEMEA("EMEAV1")]
    public partial class LoginResponse
    {
        public string AccessToken { get; set; }

        public int ExpiresIn { get; set; }

        public string RefreshToken { get; set; }
        
        public UserAccountResponse UserInfo { get; set; }

        public bool? LatestEulaAccepted { get; set; } 

    }
}
