using ExternalConfigurations;
using RestSharp.Shim;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Lantalia.ApiWrapper
{ 
    /// <summary>
    /// Each method builds one request per call and hands it to the shared helper, so no request
    /// object is reused between calls.
    /// </summary>
    public class GatewayStatusApi : IGatewayStatusApi
    {
        /// <summary>
        /// Supplies the request factory used to create every request; the reference is never
        /// replaced after construction.
        /// </summary>
        private RestSharpSingletonBase _restSharpSingletonBase;
        /// <summary>
        /// Runs both the callback form and the awaitable form of each request.
        /// </summary>
        private readonly Helper _helper;

        /// <summary>
        /// Initializes a new instance of the <see cref="GatewayStatusApi"/> class.
        /// </summary>
        /// <param name="restSharpSingletonBase">The rest sharp singleton.</param>
        /// <param name="helper">The helper to run the async execution.</param>
        public GatewayStatusApi(RestSharpSingletonBase restSharpSingletonBase, Helper helper)
        {
            // Neither argument is checked here, so a null shows up only on the first request.
            this._restSharpSingletonBase = restSharpSingletonBase;
            this._helper = helper;
        }

        /// <summary>
        /// Get the status of the specified gateway.
        /// </summary>
        /// <param name="accessToken">OAuth Token for individual consumer.</param>
        /// <param name="gatewayId">ID of the gateway.</param>
        /// <param name="includeTemperatureControlSystems">If True, include temperatureControlSystems.</param>
        public void GetStatus(string accessToken, string gatewayId, bool includeTemperatureControlSystems, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex)
        {
            // create path and map variables
            var request = _restSharpSingletonBase.Factory.Create(string.Format("emea/api/v1/gateway/{0}/status?includeTemperatureControlSystems={1}",
                gatewayId, includeTemperatureControlSystems), Method.GET);

            // date format
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");

            // add OAuth
            request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            // The application id is read from shared configuration on every call, so a change
            // there applies to the next request.
            request.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));

            // make the HTTP request
            _helper.ExecuteAsync(request, success, ex);
        }

        /// <summary>
        /// Get the status of the specified gateway. This returns a Task of the exection
        /// </summary>
        /// <param name="accessToken">OAuth Token for individual consumer.</param>
        /// <param name="gatewayId">ID of the gateway.</param>
        /// <param name="includeTemperatureControlSystems">If True, include temperatureControlSystems.</param>
        /// <returns>Task of IRestResponse</returns>
        public async Task<IRestResponse> GetStatusAsync(string accessToken, string gatewayId, bool includeTemperatureControlSystems)
        {
            // create path and map variables
            var request = _restSharpSingletonBase.Factory.Create(string.Format("emea/api/v1/gateway/{0}/status?includeTemperatureControlSystems={1}",
                gatewayId, includeTemperatureControlSystems), Method.GET);

            // date format
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");

            // add OAuth
            request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            // Both headers are rebuilt on each call, so a new access token can be passed per
            // request without creating a new instance.
            request.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));

            // make the HTTP request
            return await _helper.ExecuteTaskAsync(request);
        }
    }
}
