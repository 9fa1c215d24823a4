/*
 * Sends requests built by `AuthorisationApi` to the auth endpoint named in `SharedConfig`. Each
 * call creates a new client from the shared client factory, in either callback or task style.
 */
using System.Threading.Tasks;
using RestSharp.Shim;
using System;
using ExternalConfigurations;

namespace Jallavik.AuthorisationApi.OAuth
{
    public class AuthorisationHelper
    {
        #region Declarations

        private RestSharpOAuthSingletonBase _restSharpOAuthSingletonBase;        

        #endregion

        #region Constructor

        public AuthorisationHelper(RestSharpOAuthSingletonBase restSharpOAuthSingletonBase)
        {
            _restSharpOAuthSingletonBase = restSharpOAuthSingletonBase;

        }
        #endregion
       
        /// <summary>
        /// Callback style: returns without waiting, and the client later invokes `success` with the
        /// response or `error` with the exception.
        /// </summary>
        public void ExecuteAsync(IRestRequest restRequest, Action<IRestResponse> success, Action<Exception> error)
        {
            var client = _restSharpOAuthSingletonBase.ClientFactory.Create(SharedConfig.Instance.AuthEndPoint);
            client.ExecuteAsync(restRequest, success, error);
        }

        public async Task<IRestResponse> ExecuteTaskAsync(IRestRequest restRequest)
        {
            var client = _restSharpOAuthSingletonBase.ClientFactory.Create(SharedConfig.Instance.AuthEndPoint);
            // The response is returned as-is.
            IRestResponse response = await client.ExecuteTaskAsync(restRequest);
            return response;
        }
    }
}
