/*
 * Builds POST requests to the token service's `OAuth/Token` and `OAuth/Revoke` resources for the
 * password, client_credentials and refresh_token grants, and for revoking a refresh token. Each
 * method creates a request from the shared factory and adds fixed parameters, parameters from the
 * caller and parameters from `SharedConfig.Instance`. It attaches a Basic `Authorization` header
 * built from the application id and secret. It then awaits `AuthorisationHelper.ExecuteTaskAsync`,
 * which sends the request to the configured auth endpoint. Responses come back unparsed, with no
 * status check, and configuration values are read as each request is built rather than held by
 * this class.
 */
using System.Threading.Tasks;
using RestSharp.Shim;
using Lantalia.DataServices.Facades.Models.RequestResponses.Shared;
using Lantalia.DataServices.Facades.Models.Models;
using ExternalConfigurations;
using System;

namespace Jallavik.AuthorisationApi.OAuth
{
    public class AuthorisationApi : IAuthorisationApi
    {
        #region Declarations

        /// <summary>
        /// Source of request objects only; the helper creates the clients that actually send them.
        /// </summary>
        private RestSharpOAuthSingletonBase _restSharpOAuthSingletonBase;
        private AuthorisationHelper _helper;

        #endregion

        #region Constructor

        /// <summary>
        /// Both dependencies are stored as given, so a null argument fails only when a method first
        /// uses it.
        /// </summary>
        public AuthorisationApi(RestSharpOAuthSingletonBase restSharpOAuthSingletonBase, AuthorisationHelper helper)
        {
            _restSharpOAuthSingletonBase = restSharpOAuthSingletonBase;

            _helper = helper;
        }
        #endregion

        #region Fill dependancies

        /// <summary>
        /// Password grant: the user's name and password and the configured scope travel with the
        /// request, while the application identifies itself through the header.
        /// </summary>
        public async Task<IRestResponse> GetRefreshAndAccessTokensFromCredentials(AuthorisationApiRequest authorisationRequest)
        {
            var request = _restSharpOAuthSingletonBase.Factory.Create("OAuth/Token", Method.POST);

            request.AddParameter("Content-Type", "application/x-www-form-urlencoded; charset=utf-8");
            request.AddParameter("Host", SharedConfig.Instance.AuthHost);
            request.AddParameter("Cache-Control", "no-store no-cache");
            request.AddParameter("Pragma", "no-cache");
            request.AddParameter("grant_type", "password");
            request.AddParameter("scope", SharedConfig.Instance.AuthScope);
            request.AddParameter("Username", authorisationRequest.UserName);
            request.AddParameter("Password", authorisationRequest.Password);
            request.AddParameter("Connection", "Keep-Alive");

            // The same application-level header is attached in all four methods, so every token
            // call authenticates the application regardless of grant.
            request.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("Authorization", EncodeCredentials(SharedConfig.Instance.ApplicationId, SharedConfig.Instance.AuthSecret)));

            // The helper creates a fresh client per call, so no connection state is kept between
            // these methods.
            return await _helper.ExecuteTaskAsync(request);
        }

        /// <summary>
        /// Client credentials grant: only the application's identity is sent, with no user and no
        /// scope parameter.
        /// </summary>
        public async Task<IRestResponse> GetRefreshAndAccessTokensWithoutCredentials()
        {
            var request = _restSharpOAuthSingletonBase.Factory.Create("OAuth/Token", Method.POST);

            request.AddParameter("Content-Type", "application/x-www-form-urlencoded; charset=utf-8");
            request.AddParameter("Host", SharedConfig.Instance.AuthHost);
            request.AddParameter("Cache-Control", "no-store no-cache");
            request.AddParameter("Pragma", "no-cache");
            request.AddParameter("grant_type", "client_credentials");            
            request.AddParameter("Connection", "Keep-Alive");

            request.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("Authorization", EncodeCredentials(SharedConfig.Instance.ApplicationId, SharedConfig.Instance.AuthSecret)));

            return await _helper.ExecuteTaskAsync(request);
        }

        /// <summary>
        /// Exchanges the caller's refresh token for a new access token, resending the configured
        /// scope.
        /// </summary>
        public async Task<IRestResponse> RefreshAccessToken(AuthorisationApiTokenBase authorisationRequest)
        {
            var request = _restSharpOAuthSingletonBase.Factory.Create("OAuth/Token", Method.POST);

            request.AddParameter("Content-Type", "application/x-www-form-urlencoded; charset=utf-8");
            request.AddParameter("Host", SharedConfig.Instance.AuthHost);
            request.AddParameter("Cache-Control", "no-store no-cache");
            request.AddParameter("Pragma", "no-cache");
            request.AddParameter("grant_type", "refresh_token");
            request.AddParameter("scope", SharedConfig.Instance.AuthScope);
            request.AddParameter("refresh_token", authorisationRequest.RefreshToken);
            request.AddParameter("Connection", "Keep-Alive");

            request.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("Authorization", EncodeCredentials(SharedConfig.Instance.ApplicationId, SharedConfig.Instance.AuthSecret)));

            return await _helper.ExecuteTaskAsync(request);
        }

        /// <summary>
        /// Unlike the token methods, this targets the revoke resource and sends no cache or scope
        /// parameters.
        /// </summary>
        public async Task<IRestResponse> RevokeAccessToken(AuthorisationApiTokenBase authorisationRequest)
        {
            var request = _restSharpOAuthSingletonBase.Factory.Create("OAuth/Revoke", Method.POST);

            request.AddParameter("Content-Type", "application/x-www-form-urlencoded; charset=utf-8");
            request.AddParameter("Host", SharedConfig.Instance.AuthHost);
            // The hint marks the supplied token as a refresh token, matching the `RefreshToken`
            // value sent next.
            request.AddParameter("token_type_hint", "refresh_token");
            request.AddParameter("token", authorisationRequest.RefreshToken);
            request.AddParameter("Connection", "Keep-Alive");
            
            request.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("Authorization", EncodeCredentials(SharedConfig.Instance.ApplicationId, SharedConfig.Instance.AuthSecret)));

            return await _helper.ExecuteTaskAsync(request);
        }
        #endregion

        /// <summary>
        /// Example: appId "app" and secret "key" give "app:key", whose UTF-8 bytes encode to
        /// "YXBwOmtleQ==", returning "Basic YXBwOmtleQ==".
        /// </summary>
        internal static string EncodeCredentials(string appId, string authsecret)
        {
            // The colon separates id from secret inside the encoded value.
            string mergedCredentials = string.Format("{0}:{1}", appId, authsecret);
            byte[] byteCredentials = System.Text.Encoding.UTF8.GetBytes(mergedCredentials);
            string base64String = Convert.ToBase64String(byteCredentials);

            return string.Format("Basic {0}", base64String);
        }
    }
}
