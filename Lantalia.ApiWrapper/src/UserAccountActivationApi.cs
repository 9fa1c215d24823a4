/*
 * Builds and sends the account-activation calls on emea/api/v1/userAccount/activation, each in a
 * callback form and an awaitable form. Every method gets a request from the factory, sets the same
 * date format, adds the applicationId header from SharedConfig and hands the request to the
 * Helper. The callback forms return nothing and report only through success or ex, while the
 * awaitable forms return the Helper's IRestResponse. Only the POST pair sends a bearer token.
 */
using ExternalConfigurations;
using RestSharp.Shim;
using System;
using System.Threading.Tasks;
using RenleTec.WebApi.Models.EMEA.UserAccount.Requests;

namespace Lantalia.ApiWrapper
{
    public class UserAccountActivationApi : IUserAccountActivationApi
    {
        private RestSharpSingletonBase _restSharpSingletonBase;
        private readonly Helper _helper;

        /// <summary>
        /// Stores both dependencies without checking them, so a null argument shows up only as a
        /// NullReferenceException when the first request is built.
        /// </summary>
        public UserAccountActivationApi(RestSharpSingletonBase restSharpSingletonBase, Helper helper)
        {
            _restSharpSingletonBase = restSharpSingletonBase;
            _helper = helper;
        }

        public void PutActivation(string activationKey, Action<DataResponseBase> success, Action<DataResponse<Exception>> ex)
        {
            // The key is interpolated into the query, e.g. key "abc" gives
            // emea/api/v1/userAccount/activation?activationKey=abc; a null key leaves nothing
            // after the equals sign.
            IRestRequest requestPath = _restSharpSingletonBase.Factory.Create($"emea/api/v1/userAccount/activation?activationKey={activationKey}", Method.PUT);
            requestPath.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");

            // header params
            requestPath.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));


            _helper.ExecuteAsync(requestPath, success, ex);
        }

        public async Task<IRestResponse> PutActivationAsync(string activationKey)
        {
            IRestRequest requestPath = _restSharpSingletonBase.Factory.Create($"emea/api/v1/userAccount/activation?activationKey={activationKey}", Method.PUT);
            requestPath.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");

            // header params
            requestPath.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));

            return await _helper.ExecuteTaskAsync(requestPath);
        }

        public void PostActivation(string accessToken, ResendActivationRequest request, Action<DataResponseBase> success, Action<DataResponse<Exception>> ex)
        {
            // Unlike the PUT, this call sends the request object twice: as a "request" form
            // parameter holding its ToString text and as the body.
            IRestRequest requestPath = _restSharpSingletonBase.Factory.Create("emea/api/v1/userAccount/activation", Method.POST);
            requestPath.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");

            // form params
            requestPath.AddParameter("request", Convert.ToString(request));

            // header params
            requestPath.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            requestPath.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));

            // body params
            requestPath.AddBody(request);


            _helper.ExecuteAsync(requestPath, success, ex);
        }

        /// <summary>
        /// Sends the model only as the body, without the form parameter that the callback form
        /// adds, and returns the Helper's response to the awaiting caller.
        /// </summary>
        public async Task<IRestResponse> PostActivationAsync(string accessToken, ResendActivationRequest request)
        {
            IRestRequest requestPath = _restSharpSingletonBase.Factory.Create($"emea/api/v1/userAccount/activation", Method.POST);
            requestPath.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");

            // header params
            requestPath.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            requestPath.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));

            // body params
            requestPath.AddBody(request);

            return await _helper.ExecuteTaskAsync(requestPath);
        }
    }
}
