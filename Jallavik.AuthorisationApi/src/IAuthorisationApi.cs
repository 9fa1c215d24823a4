using RestSharp.Shim;
using System.Threading.Tasks;

namespace Jallavik.AuthorisationApi
{
    /// <summary>
    /// Each call returns the raw REST response, so callers must check status and read the body
    /// themselves; nothing here throws on a failed sign-in.
    /// </summary>
    public interface IAuthorisationApi
    {
        /// <summary>
        /// return response from the authorisation endpoint with refresh token, access token, and other related information
        /// </summary>
        /// <param name="request">AuthorisationApiRequest with username and password</param>
        /// <returns>response from the authorisation endpoint</returns>
        Task<IRestResponse> GetRefreshAndAccessTokensFromCredentials(AuthorisationApiRequest request);

        /// <summary>
        /// get new refresh and access tokens
        /// returns response from the authorisation endpoint with refresh token, access token, and other related information
        /// </summary>
        /// <returns>response from the authorisation endpoint</returns>
        Task<IRestResponse> GetRefreshAndAccessTokensWithoutCredentials();

        /// <summary>
        /// get new access token
        /// returns response from the authorisation endpoint with refresh token, access token, and other related information
        /// </summary>
        /// <param name="request">AuthorisationApiTokenBase, must include RefreshToken</param>
        /// <returns>response from the authorisation endpoint</returns>
        Task<IRestResponse> RefreshAccessToken(AuthorisationApiTokenBase request);

        /// <summary>
        /// sign out UserId
        /// </summary>
        /// <param name="request">AuthorisationApiTokenBase</param>
        /// <returns>response from the authorisation endpoint</returns>
        Task<IRestResponse> RevokeAccessToken(AuthorisationApiTokenBase request);
    }
}
