using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using System;
using ExternalConfigurations;
using RestSharp.Shim;
using RenleTec.WebApi.Models.EMEA.DomesticHotWater.Responses;
using RenleTec.WebApi.Models.EMEA.TemperatureControl.Requests;

namespace Lantalia.ApiWrapper
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public class TemperatureControlSystemActionsApi : ITemperatureControlSystemActionsApi
    {
        /// <summary>
        /// Supplies the factory that creates the PUT request for a system mode change.
        /// </summary>
        private RestSharpSingletonBase _restSharpSingletonBase;
        /// <summary>
        /// Runs the request; the callback form takes a success callback of the base response type,
        /// unlike the read methods.
        /// </summary>
        private readonly Helper _helper;

        /// <summary>
        /// Initializes a new instance of the <see cref="TemperatureControlSystemActionsApi"/> class.
        /// </summary>
        /// <param name="restSharpSingletonBase">The rest sharp singleton.</param>
        /// <param name="helper">The helper to run the async execution.</param>
        public TemperatureControlSystemActionsApi(RestSharpSingletonBase restSharpSingletonBase, Helper helper)
        {
            // Both dependencies are stored unchecked.
            this._restSharpSingletonBase = restSharpSingletonBase;
            this._helper = helper;
        }

        /// <summary>
        /// Put modeType
        /// </summary>
        /// <param name="accessToken">OAuth Token for individual consumer.</param>
        public void PutMode(string accessToken, string systemId, TemperatureControlSystemModeRequest request, Action<DataResponseBase> success, Action<DataResponse<Exception>> ex)
        {
            // create path and map variables
            var restRequest = _restSharpSingletonBase.Factory.Create("emea/api/v1/temperatureControlSystem/{systemId}/mode", Method.PUT);

            // date format
            restRequest.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");

            // add path parameter if any
            restRequest.AddUrlSegment("systemId", Convert.ToString(systemId)); // path parameter

            // add body parameter if any
            restRequest.AddParameter("request", Convert.ToString(request));

            // add OAuth
            restRequest.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            // The callback form also adds the request's string form as a parameter named "request"
            // before the body, which the awaitable form does not.
            restRequest.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));

            // add body
            restRequest.AddBody(request);

            // make the HTTP request
            _helper.ExecuteAsync(restRequest, success, ex);
        }


        /// <summary>
        /// Put modeType
        /// </summary>
        /// <param name="accessToken">OAuth Token for individual consumer.</param>
        /// <returns>Task of IRestResponse</returns>
        public async Task<IRestResponse> PutModeAsync(string accessToken, string systemId, TemperatureControlSystemModeRequest request)
        {
            // create path and map variables
            var restRequest = _restSharpSingletonBase.Factory.Create("emea/api/v1/temperatureControlSystem/{systemId}/mode", Method.PUT);

            // date format
            restRequest.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");

            // add path parameter if any
            restRequest.AddUrlSegment("systemId", Convert.ToString(systemId)); // path parameter

            // add OAuth
            restRequest.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            // The body is serialised from the mode request after the headers are set; the id goes
            // into the {systemId} segment.
            restRequest.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));

            // add body
            restRequest.AddBody(request);

            // make the HTTP request
            return await _helper.ExecuteTaskAsync(restRequest);
        }

    }
}
