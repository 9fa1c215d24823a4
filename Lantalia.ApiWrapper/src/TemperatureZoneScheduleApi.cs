/*
 * Reads and writes a temperature zone's schedule and fetches its upcoming switchpoints, each in a
 * callback variant and an awaitable variant. Every method creates a fresh request from the shared
 * factory, sets the date format, and adds the bearer token and the configured application id as
 * headers. The helper then executes it. The zone id is placed in the path in three different ways
 * depending on the method: as a RestSharp URL segment, by plain string concatenation, or by C#
 * interpolation.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using RestSharp.Shim;
using ExternalConfigurations;
using RenleTec.WebApi.Models.EMEA.TemperatureZone.Requests;

namespace Lantalia.ApiWrapper
{
    public class TemperatureZoneScheduleApi : ITemperatureZoneScheduleApi
    {
        /// <summary>
        /// Assigned only in the constructor. Every method uses its Factory to create requests.
        /// </summary>
        private RestSharpSingletonBase _restSharpSingletonBase;
        private readonly Helper _helper;

        public TemperatureZoneScheduleApi(RestSharpSingletonBase restSharpSingletonBase, Helper helper)
        {
            _restSharpSingletonBase = restSharpSingletonBase;
            _helper = helper;
        }

        /// <summary>
        /// GET of the zone schedule. The outcome is delivered through the success or ex callbacks
        /// handed to the helper.
        /// </summary>
        public void GetSchedule(string accessToken, string zoneId, Action<DataResponse<IRestResponse>> success,
            Action<DataResponse<Exception>> ex)
        {
            var request =
                _restSharpSingletonBase.Factory.Create("emea/api/v1/temperatureZone/{zoneId}/schedule", Method.GET);
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            request.AddUrlSegment("zoneId", Convert.ToString(zoneId));
            request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            request.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));

            _helper.ExecuteAsync(request, success, ex);
        }

        /// <summary>
        /// Awaitable version of GetSchedule with the identical path and headers. It returns the raw
        /// response.
        /// </summary>
        public async Task<IRestResponse> GetScheduleAsync(string accessToken, string zoneId)
        {
            var request =
                _restSharpSingletonBase.Factory.Create("emea/api/v1/temperatureZone/{zoneId}/schedule", Method.GET);
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            request.AddUrlSegment("zoneId", Convert.ToString(zoneId));
            request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            request.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));

            return await _helper.ExecuteTaskAsync(request);
        }

        /// <summary>
        /// PUT of a new schedule. The schedule model becomes the request body, and the zone id
        /// fills the path placeholder.
        /// </summary>
        public void PutSchedule(string accessToken, string zoneId, TemperatureZoneScheduleRequest request,
            Action<DataResponse<IRestResponse>> success, 
            Action<DataResponse<Exception>> ex)
        {
            var httpRequest = _restSharpSingletonBase.Factory.Create("emea/api/v1/temperatureZone/{zoneId}/schedule", Method.PUT);
            httpRequest.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            httpRequest.AddUrlSegment("zoneId", Convert.ToString(zoneId));
            httpRequest.AddParameter("request", System.Convert.ToString(request));
            httpRequest.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            httpRequest.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));
            httpRequest.AddBody(request);

            _helper.ExecuteAsync(httpRequest, success, ex);

        }

      /// <summary>
      /// Awaitable schedule PUT. The schedule model is sent as the body and the helper's task
      /// yields the raw response.
      /// </summary>
      public async Task<IRestResponse> PutScheduleAsync(string accessToken, string zoneId, TemperatureZoneScheduleRequest request)
        {
            // The zone id is concatenated straight into the path instead of going through a URL
            // segment. For zoneId "5" this gives "emea/api/v1/temperatureZone/5/schedule".
            var httpRequest = _restSharpSingletonBase.Factory.Create("emea/api/v1/temperatureZone/" + zoneId  + "/schedule", Method.PUT);
            httpRequest.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            httpRequest.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            httpRequest.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));
            httpRequest.AddBody(request);

            return await _helper.ExecuteTaskAsync(httpRequest);
        }
        /// <summary>
        /// Fetches the next switchpoints of a zone, with count passed in the query string. The
        /// result arrives through the callbacks.
        /// </summary>
        public void GetUpcommingSwitchpoints(string accessToken, string zoneId, int count,
            Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex)
        {
            var request =
                _restSharpSingletonBase.Factory.Create($"emea/api/v1/temperatureZone/{zoneId}/schedule/upcommingSwitchpoints?count={count}", Method.GET);
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            request.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));
            _helper.ExecuteAsync(request, success, ex);
        }

        /// <summary>
        /// Awaitable form of the switchpoint query. It builds the same interpolated path and
        /// headers.
        /// </summary>
        public async Task<IRestResponse> GetUpcommingSwitchpointsAsync(string accessToken, string zoneId, int count)
        {
            var request =
                _restSharpSingletonBase.Factory.Create(
                    $"emea/api/v1/temperatureZone/{zoneId}/schedule/upcommingSwitchpoints?count={count}", Method.GET);
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            request.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));
            return await _helper.ExecuteTaskAsync(request);
        }
    }
}
