/*
 * Obtains a session by POSTing packed credentials to domoweb/security/authenticate, and ends one
 * by POSTing the token to domoweb/security/logout. Login first fills a missing park and language
 * on the caller's request object. It then packs user name, password, language and park into a
 * single Basic Authorization header through EncodeCredentials. Both calls go through the injected
 * factory and the TcApiHelper.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using RestSharp.Shim;
using ExternalConfigurations;
using System.Collections.Generic;

namespace Obdalia.ApiWrapper
{
    public class TcAuthenticateApi : ITcAuthenticateApi
    {
        private RestSharpOAuthSingletonBase _restSharpOAuthSingletonBase;
        private TcApiHelper _helper;

        public TcAuthenticateApi(RestSharpOAuthSingletonBase restSharpOAuthSingletonBase, TcApiHelper helper)
        {
            _restSharpOAuthSingletonBase = restSharpOAuthSingletonBase;
            _helper = helper;
        }

        public async Task<IRestResponse> GetRefreshAndAccessTokensFromCredentialsAsync(Api.Models.Authorisation.Request.Authorisation authorisationRequest)
        {
            // A null or empty Park falls back to the configured TcPark; the caller's object is
            // modified, so the default stays on it after the call.
            if (String.IsNullOrEmpty(authorisationRequest.Park))
                authorisationRequest.Park = SharedConfig.Instance.TcPark;

            // A null or empty LanguageId is set to "1" on the caller's object.
            if (String.IsNullOrEmpty(authorisationRequest.LanguageId))
                authorisationRequest.LanguageId = "1";

			// security/authenticate
			var authRequest = _restSharpOAuthSingletonBase.Factory.Create("domoweb/security/authenticate", Method.POST);
            authRequest.AddHeader(new KeyValuePair<string, string>("Accept", "application/json"));
            authRequest.AddHeader(new KeyValuePair<string, string>("Content-Type", "application/json"));
            authRequest.AddHeader(new KeyValuePair<string, string>("Host", SharedConfig.Instance.TcApiHost));
            // Credentials travel only in this header; no body is attached to the request.
            authRequest.AddHeader(new KeyValuePair<string, string>("Authorization", EncodeCredentials(authorisationRequest.UserName, authorisationRequest.Password, authorisationRequest.LanguageId, authorisationRequest.Park)));

			return await _helper.ExecuteTaskAsync(authRequest);
        }

		public async Task<IRestResponse> RevokeAccessTokenAsync(string accessToken)
		{
            // security/logout
			var logoutRequest = _restSharpOAuthSingletonBase.Factory.Create("domoweb/security/logout", Method.POST);
			// Accept is passed through AddParameter here, not AddHeader as in the other requests
			// in these classes.
			logoutRequest.AddParameter("Accept", "application/json; charset=UTF-8");
            logoutRequest.AddHeader(new KeyValuePair<string, string>("x-session-token", accessToken));

            return await _helper.ExecuteTaskAsync(logoutRequest);
		}

        public static string EncodeCredentials(string userName, string password, string languageId, string park)
        {
            // Joins the four values with colons: "user", "pw", "1", "P1" give "user:pw:1:P1". That
            // string is Base64-encoded and prefixed with "Basic ". A null value adds nothing,
            // leaving its colons next to each other.
            var max_val = userName + ":" + password + ":" + languageId + ":" + park;
			return string.Format("Basic {0}", TcApiHelper.Base64Encode(max_val));
		}
	}
}
