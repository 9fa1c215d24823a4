using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using System;
using ExternalConfigurations;
using RestSharp.Shim;
using RenleTec.WebApi.Models.EMEA.DomesticHotWater.Requests;
using RenleTec.WebApi.Models.EMEA.DomesticHotWater.Responses;
using RenleTec.WebApi.Models;

namespace Lantalia.ApiWrapper
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public class DomesticHotWaterScheduleApi : IDomesticHotWaterScheduleApi
    {
        /// <summary>
        /// Supplies the factory for every schedule request; reads and updates use the same schedule
        /// path with GET or PUT.
        /// </summary>
        private RestSharpSingletonBase _restSharpSingletonBase;
        /// <summary>
        /// Runs the schedule requests either with callbacks or as awaitable tasks.
        /// </summary>
        private readonly Helper _helper;

        /// <summary>
        /// Initializes a new instance of the <see cref="DomesticHotWaterScheduleApi"/> class.
        /// </summary>
        /// <param name="restSharpSingletonBase">The rest sharp singleton.</param>
        /// <param name="helper">The helper to run the async execution.</param>
        public DomesticHotWaterScheduleApi(RestSharpSingletonBase restSharpSingletonBase, Helper helper)
        {
            // Both dependencies are stored unchecked; a null one fails on the first request.
            this._restSharpSingletonBase = restSharpSingletonBase;
            this._helper = helper;
        }

        /// <summary>
        /// Get the schedule associated with the domestic hot water.
        /// </summary>
        /// <param name="accessToken">OAuth Token for individual consumer.</param>
        /// <param name="dhwId">ID of the domestic hot water.</param>
        public void GetSchedule(string accessToken, string dhwId, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex)
        {
            // create path and map variables
            var request = _restSharpSingletonBase.Factory.Create("emea/api/v1/domesticHotWater/{dhwId}/schedule", Method.GET);

            // date format
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");

            // add path parameter if any
            request.AddUrlSegment("dhwId", Convert.ToString(dhwId)); // path parameter

            // add OAuth
            request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            // The application id comes from shared configuration, read at call time.
            request.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));

            // make the HTTP request
            _helper.ExecuteAsync(request, success, ex);
        }


        /// <summary>
        /// Get the schedule associated with the domestic hot water.
        /// </summary>
        /// <param name="accessToken">OAuth Token for individual consumer.</param>
        /// <param name="dhwId">ID of the domestic hot water.</param>
        /// <returns>Task of IRestResponse</returns>
        public async Task<IRestResponse> GetScheduleAsync(string accessToken, string dhwId)
        {
            // create path and map variables
            var request = _restSharpSingletonBase.Factory.Create("emea/api/v1/domesticHotWater/{dhwId}/schedule", Method.GET);

            // date format
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");

            // add path parameter if any
            request.AddUrlSegment("dhwId", Convert.ToString(dhwId)); // path parameter

            // add OAuth
            request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            // The hot-water id fills the {dhwId} segment of the schedule path.
            request.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));

            // make the HTTP request
            return await _helper.ExecuteTaskAsync(request);
        }


        /// <summary>
        /// Update the schedule associated with the domestic hot water.
        /// </summary>
        /// <param name="accessToken">OAuth Token for individual consumer.</param>
        /// <param name="dhwId">ID of the domestic hot water.</param>
        public void PutSchedule(string accessToken, string dhwId, DomesticHotWaterScheduleRequest request, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex)
        {
            // create path and map variables
            var restRequest = _restSharpSingletonBase.Factory.Create("emea/api/v1/domesticHotWater/{dhwId}/schedule", Method.PUT);

            // date format
            restRequest.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");

            // add path parameter if any
            restRequest.AddUrlSegment("dhwId", Convert.ToString(dhwId)); // path parameter

            // add body parameter if any
            restRequest.AddParameter("request", Convert.ToString(request));

            // add OAuth
            restRequest.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            // The callback form of the schedule update also sends the request's string form as a
            // parameter named "request" before the body, which the awaitable form does not.
            restRequest.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));

            // add body
            restRequest.AddBody(request);

            // make the HTTP request
            _helper.ExecuteAsync(restRequest, success, ex);
        }


        /// <summary>
        /// Update the schedule associated with the domestic hot water.
        /// </summary>
        /// <param name="accessToken">OAuth Token for individual consumer.</param>
        /// <param name="dhwId">ID of the domestic hot water.</param>
        /// <returns>Task of IRestResponse</returns>
        public async Task<IRestResponse> PutScheduleAsync(string accessToken, string dhwId, DomesticHotWaterScheduleRequest request)
        {
            // create path and map variables
            var restRequest = _restSharpSingletonBase.Factory.Create("emea/api/v1/domesticHotWater/{dhwId}/schedule", Method.PUT);

            // date format
            restRequest.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");

            // add path parameter if any
            restRequest.AddUrlSegment("dhwId", Convert.ToString(dhwId)); // path parameter

            // add OAuth
            restRequest.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            // The whole schedule request is serialised into the PUT body after the headers are
            // set.
            restRequest.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));

            // add body
            restRequest.AddBody(request);

            // make the HTTP request
            return await _helper.ExecuteTaskAsync(restRequest);
        }


        /// <summary>
        /// Get the Upcomming Switchpoints in the schedule associated with the domestic hot water.
        /// </summary>
        /// <param name="accessToken">OAuth Token for individual consumer.</param>
        /// <param name="dhwId">ID of the domestic hot water.</param>
        /// <param name="count">The count of switchpoints to return.</param>
        public void GetUpcommingSwitchpoints(string accessToken, string dhwId, int count, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex)
        {
            // create path and map variables
            var request = _restSharpSingletonBase.Factory.Create(string.Format("emea/api/v1/domesticHotWater/{0}/schedule/upcommingSwitchpoints?count={1}",
                dhwId, count), Method.GET);

            // date format
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");

            // add OAuth
            request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            // The id and count are put into the path by string formatting, so the id is not
            // escaped; a count of 3 gives "?count=3", and zero or a negative count is passed on
            // unchecked.
            request.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));

            // make the HTTP request
            _helper.ExecuteAsync(request, success, ex);
        }


        /// <summary>
        /// Get the Upcomming Switchpoints in the schedule associated with the domestic hot water.
        /// </summary>
        /// <param name="accessToken">OAuth Token for individual consumer.</param>
        /// <param name="dhwId">ID of the domestic hot water.</param>
        /// <param name="count">The count of switchpoints to return.</param>
        /// <returns>Task of IRestResponse</returns>
        public async Task<IRestResponse> GetUpcommingSwitchpointsAsync(string accessToken, string dhwId, int count)
        {
            // create path and map variables
            var request = _restSharpSingletonBase.Factory.Create(string.Format("emea/api/v1/domesticHotWater/{0}/schedule/upcommingSwitchpoints?count={1}",
                dhwId, count), Method.GET);

            // date format
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");

            // add OAuth
            request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            // The path keeps the spelling "upcommingSwitchpoints", and the server route must match
            // it exactly.
            request.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));

            // make the HTTP request
            return await _helper.ExecuteTaskAsync(request);
        }
    }
}
