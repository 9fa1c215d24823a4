/*
 * Fetches account info for the holder of an access token from api/accountInfo. Both methods build
 * a GET from the shared factory, set the date pattern yyyy-MM-ddTHH:mm and the bearer and
 * applicationId headers, and then send it through the shared Helper. One delivers the outcome to
 * the caller's callbacks; the other returns the raw response as a task.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ExternalConfigurations;
using RestSharp.Shim;

namespace Lantalia.ApiWrapper.Na
{
    public class AccountInfoApi : IAccountInfoApi
    {
        private RestSharpSingletonBase _restSharpSingletonBase;

        private readonly Helper _helper;

        public AccountInfoApi(RestSharpSingletonBase restSharpSingletonBase, Helper helper)
        {
            _restSharpSingletonBase = restSharpSingletonBase;
            _helper = helper;
        }
        /// <summary>
        /// No user id is sent; the request carries only the bearer token to say whose account is
        /// read. The callbacks go to _helper.ExecuteAsync with the request.
        /// </summary>
        public void GetAccountInfo(string accessToken,  Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex)
        {
            var restRequest = _restSharpSingletonBase.Factory.Create("api/accountInfo", Method.GET);
            restRequest.DateFormat("yyyy-MM-ddTHH:mm");
            restRequest.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            restRequest.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationIdNa));
            _helper.ExecuteAsync(restRequest, success, ex);
        }

        /// <summary>
        /// Builds the same GET and returns the helper's response without inspecting it.
        /// </summary>
        public async Task<IRestResponse> GetAccountInfoAsync(string accessToken)
        {
            var restRequest = _restSharpSingletonBase.Factory.Create("api/accountInfo", Method.GET);
            restRequest.DateFormat("yyyy-MM-ddTHH:mm");
            restRequest.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            restRequest.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationIdNa));
            return await _helper.ExecuteTaskAsync(restRequest);
        }
    }
}
