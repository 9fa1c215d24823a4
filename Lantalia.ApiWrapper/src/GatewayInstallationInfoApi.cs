using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using System;
using ExternalConfigurations;
using RestSharp.Shim;
using RenleTec.WebApi.Models.EMEA.DomesticHotWater.Responses;

namespace Lantalia.ApiWrapper {
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public class GatewayInstallationInfoApi : IGatewayInstallationInfoApi
    {
        /// <summary>
        /// Supplies the request factory; the same factory serves the callback and the awaitable
        /// methods.
        /// </summary>
        private RestSharpSingletonBase _restSharpSingletonBase;
        /// <summary>
        /// Runs the request, either reporting through the success and error callbacks or returning
        /// a task.
        /// </summary>
        private readonly Helper _helper;

        /// <summary>
        /// Initializes a new instance of the <see cref="GatewayInstallationInfoApi"/> class.
        /// </summary>
        /// <param name="restSharpSingletonBase">The rest sharp singleton.</param>
        /// <param name="helper">The helper to run the async execution.</param>
        public GatewayInstallationInfoApi(RestSharpSingletonBase restSharpSingletonBase, Helper helper)
        {
            // Both references are stored as given with no null check, so a missing dependency
            // fails on first use.
            this._restSharpSingletonBase = restSharpSingletonBase;
            this._helper = helper;
        }

        /// <summary>
        /// Get the gateway installation information associated with the specified gateway.
        /// </summary>
        /// <param name="accessToken">OAuth Token for individual consumer.</param>
        /// <param name="includeTemperatureControlSystems">If True, include temperatureControlSystems.</param>
        public void GetInstallationInfo(string accessToken, string gatewayId, bool includeTemperatureControlSystems, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex)
        {
            // create path and map variables
            var request = _restSharpSingletonBase.Factory.Create(string.Format("emea/api/v1/gateway/{0}/installationInfo?includeTemperatureControlSystems={1}",
                gatewayId, includeTemperatureControlSystems), Method.GET);

            // date format
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");

            // add OAuth
            request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            // Sent next to the bearer token; the value comes from shared configuration, not from
            // the caller.
            request.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));

            // make the HTTP request
            _helper.ExecuteAsync(request, success, ex);
        }


        /// <summary>
        /// Get the gateway installation information associated with the specified gateway.
        /// </summary>
        /// <param name="accessToken">OAuth Token for individual consumer.</param>
        /// <param name="includeTemperatureControlSystems">If True, include temperatureControlSystems.</param>
        /// <returns>Task of IRestResponse</returns>
        public async Task<IRestResponse> GetInstallationInfoAsync(string accessToken, string gatewayId, bool includeTemperatureControlSystems)
        {
            // create path and map variables
            var request = _restSharpSingletonBase.Factory.Create(string.Format("emea/api/v1/gateway/{0}/installationInfo?includeTemperatureControlSystems={1}",
                gatewayId, includeTemperatureControlSystems), Method.GET);

            // date format
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");

            // add OAuth
            request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            // The gateway id and the boolean are placed into the path by string formatting, so the
            // boolean goes in as "True" or "False" and the id is not escaped.
            request.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));

            // make the HTTP request
            return await _helper.ExecuteTaskAsync(request);
        }
    }
}
