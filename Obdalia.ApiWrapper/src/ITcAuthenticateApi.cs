/*
 * Security API sign-in with credentials and revocation of an access token. Each call answers with
 * the raw IRestResponse.
 */
using System.Threading.Tasks;
using RestSharp.Shim;

namespace Obdalia.ApiWrapper
{
    public interface ITcAuthenticateApi
    {
        Task<IRestResponse> GetRefreshAndAccessTokensFromCredentialsAsync(Api.Models.Authorisation.Request.Authorisation authorisationRequest);

        Task<IRestResponse> RevokeAccessTokenAsync(string accessToken);
    }
}
