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
    public class DomesticHotWaterStatusApi : IDomesticHotWaterStatusApi
    {
        /// <summary>
        /// Supplies the factory that creates requests from templates holding a {dhwId} placeholder.
        /// </summary>
        private RestSharpSingletonBase _restSharpSingletonBase;
        /// <summary>
        /// Runs each request either with callbacks or as an awaitable task.
        /// </summary>
        private readonly Helper _helper;

        /// <summary>
        /// Initializes a new instance of the <see cref="DomesticHotWaterStatusApi"/> class.
        /// </summary>
        /// <param name="restSharpSingletonBase">The rest sharp singleton.</param>
        /// <param name="helper">The helper to run the async execution.</param>
        public DomesticHotWaterStatusApi(RestSharpSingletonBase restSharpSingletonBase, Helper helper)
        {
            // Both dependencies are stored unchecked; a null one fails only when a request is
            // sent.
            this._restSharpSingletonBase = restSharpSingletonBase;
            this._helper = helper;
        }

        /// <summary>
        /// Get the status of the specified Domestic Hot Water.
        /// </summary>
        /// <param name="accessToken">OAuth Token for individual consumer.</param>
        /// <param name="dhwId">ID of the domestic hot water.</param>
        public void GetStatus(string accessToken, string dhwId, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex)
        {
            // create path and map variables
            var request = _restSharpSingletonBase.Factory.Create("emea/api/v1/domesticHotWater/{dhwId}/status", Method.GET);

            // date format
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");

            // add path parameter if any
            request.AddUrlSegment("dhwId", Convert.ToString(dhwId)); // path parameter

            // add OAuth
            request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            // The application id comes from shared configuration, read again on every call.
            request.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));

            // make the HTTP request
            _helper.ExecuteAsync(request, success, ex);
        }


        /// <summary>
        /// Get the status of the specified Domestic Hot Water.
        /// </summary>
        /// <param name="accessToken">OAuth Token for individual consumer.</param>
        /// <param name="dhwId">ID of the domestic hot water.</param>
        /// <returns>Task of IRestResponse</returns>
        public async Task<IRestResponse> GetStatusAsync(string accessToken, string dhwId)
        {
            // create path and map variables
            var request = _restSharpSingletonBase.Factory.Create("emea/api/v1/domesticHotWater/{dhwId}/status", Method.GET);

            // date format
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");

            // add path parameter if any
            request.AddUrlSegment("dhwId", Convert.ToString(dhwId)); // path parameter

            // add OAuth
            request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            // The hot-water id fills the {dhwId} segment; the segment name must match the
            // placeholder in the template.
            request.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));

            // make the HTTP request
            return await _helper.ExecuteTaskAsync(request);
        }
    }
}
