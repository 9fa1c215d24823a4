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
    public class TemperatureControlSystemStatusApi : ITemperatureControlSystemStatusApi
    {
        /// <summary>
        /// Supplies the factory that creates requests from templates holding a {systemId}
        /// placeholder.
        /// </summary>
        private RestSharpSingletonBase _restSharpSingletonBase;
        /// <summary>
        /// Runs each request either with callbacks or as an awaitable task.
        /// </summary>
        private readonly Helper _helper;

        /// <summary>
        /// Initializes a new instance of the <see cref="TemperatureControlSystemStatusApi"/> class.
        /// </summary>
        /// <param name="restSharpSingletonBase">The rest sharp singleton.</param>
        /// <param name="helper">The helper to run the async execution.</param>
        public TemperatureControlSystemStatusApi(RestSharpSingletonBase restSharpSingletonBase, Helper helper)
        {
            // Both dependencies are stored unchecked.
            this._restSharpSingletonBase = restSharpSingletonBase;
            this._helper = helper;
        }

        /// <summary>
        /// Get the status of the specified temperature control system.
        /// </summary>
        /// <param name="accessToken">OAuth Token for individual consumer.</param>
        /// <param name="systemId">Id of the temperatureControlSystem.</param>
        public void GetStatus(string accessToken, string systemId, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex)
        {
            // create path and map variables
            var request = _restSharpSingletonBase.Factory.Create("emea/api/v1/temperatureControlSystem/{systemId}/status", Method.GET);

            // date format
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");

            // add path parameter if any
            request.AddUrlSegment("systemId", Convert.ToString(systemId)); // path parameter

            // add OAuth
            request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            // The application id is taken from shared configuration at call time, not captured
            // when the instance is built.
            request.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));

            // make the HTTP request
            _helper.ExecuteAsync(request, success, ex);
        }


        /// <summary>
        /// Get the status of the specified temperature control system.
        /// </summary>
        /// <param name="accessToken">OAuth Token for individual consumer.</param>
        /// <param name="systemId">Id of the temperatureControlSystem.</param>
        /// <returns>Task of IRestResponse</returns>
        public async Task<IRestResponse> GetStatusAsync(string accessToken, string systemId)
        {
            // create path and map variables
            var request = _restSharpSingletonBase.Factory.Create("emea/api/v1/temperatureControlSystem/{systemId}/status", Method.GET);

            // date format
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");

            // add path parameter if any
            request.AddUrlSegment("systemId", Convert.ToString(systemId)); // path parameter

            // add OAuth
            request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            // Both forms send the same path and headers and differ only in how the result comes
            // back to the caller.
            request.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));

            // make the HTTP request
            return await _helper.ExecuteTaskAsync(request);
        }
    }
}
