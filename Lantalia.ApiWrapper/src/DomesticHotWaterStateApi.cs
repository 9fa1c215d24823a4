using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using System;
using ExternalConfigurations;
using RestSharp.Shim;
using RenleTec.WebApi.Models.EMEA.DomesticHotWater.Requests;
using RenleTec.WebApi.Models.EMEA.DomesticHotWater.Responses;

namespace Lantalia.ApiWrapper {
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public class DomesticHotWaterStateApi : IDomesticHotWaterStateApi
    {
        /// <summary>
        /// Supplies the factory that creates the PUT request that turns hot water on or off.
        /// </summary>
        private RestSharpSingletonBase _restSharpSingletonBase;
        /// <summary>
        /// Runs the request with callbacks or as an awaitable task.
        /// </summary>
        private readonly Helper _helper;

        /// <summary>
        /// Initializes a new instance of the <see cref="DomesticHotWaterStateApi"/> class.
        /// </summary>
        /// <param name="restSharpSingletonBase">The rest sharp singleton.</param>
        /// <param name="helper">The helper to run the async execution.</param>
        public DomesticHotWaterStateApi(RestSharpSingletonBase restSharpSingletonBase, Helper helper)
        {
            // Both dependencies are stored unchecked.
            this._restSharpSingletonBase = restSharpSingletonBase;
            this._helper = helper;
        }

        /// <summary>
        /// Turn the DHW on/off
        /// </summary>
        /// <param name="accessToken">OAuth Token for individual consumer.</param>
        /// <param name="dhwId">ID of the domestic hot water.</param>
        public void PutState(string accessToken, string dhwId, DomesticHotWaterStateRequest request, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex)
        {
            // create path and map variables
            var restRequest = _restSharpSingletonBase.Factory.Create("emea/api/v1/domesticHotWater/{dhwId}/state", Method.PUT);

            // date format
            restRequest.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");

            // add path parameter if any
            restRequest.AddUrlSegment("dhwId", Convert.ToString(dhwId)); // path parameter

            // add body parameter if any
            restRequest.AddParameter("request", Convert.ToString(request));

            // add OAuth
            restRequest.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            // The callback form also sends the request's string form as a parameter named
            // "request", which the awaitable form does not.
            restRequest.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));

            // add body
            restRequest.AddBody(request);

            // make the HTTP request
            _helper.ExecuteAsync(restRequest, success, ex);
        }


        /// <summary>
        /// Turn the DHW on/off
        /// </summary>
        /// <param name="accessToken">OAuth Token for individual consumer.</param>
        /// <param name="dhwId">ID of the domestic hot water.</param>
        /// <returns>Task of IRestResponse</returns>
        public async Task<IRestResponse> PutStateAsync(string accessToken, string dhwId, DomesticHotWaterStateRequest request)
        {
            // create path and map variables
            var restRequest = _restSharpSingletonBase.Factory.Create("emea/api/v1/domesticHotWater/{dhwId}/state", Method.PUT);

            // date format
            restRequest.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");

            // add path parameter if any
            restRequest.AddUrlSegment("dhwId", Convert.ToString(dhwId)); // path parameter

            // add OAuth
            restRequest.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            // The state request is serialised into the body after the headers are set, and the id
            // fills {dhwId}.
            restRequest.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));

            // add body
            restRequest.AddBody(request);

            // make the HTTP request
            return await _helper.ExecuteTaskAsync(restRequest);
        }

    }
}
