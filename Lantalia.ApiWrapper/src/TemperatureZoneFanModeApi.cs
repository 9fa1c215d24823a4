/*
 * Sets a temperature zone's fan mode with an HTTP PUT whose body carries a fan mode request model.
 * The callback form and the awaitable form both place the zone id in the path through a URL
 * segment. They both add the bearer token and application id headers and attach the model as the
 * body. The shared helper runs the request and returns the outcome either through callbacks or as
 * a task.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using RestSharp.Shim;
using ExternalConfigurations;
using RenleTec.WebApi.Models.EMEA.TemperatureZone.Requests;

namespace Lantalia.ApiWrapper
{
    public class TemperatureZoneFanModeApi : ITemperatureZoneFanModeApi
    {

        private RestSharpSingletonBase _restSharpSingletonBase;
        private readonly Helper _helper;

        /// <summary>
        /// Both collaborators are stored unchanged. Every request in this class comes from the
        /// factory, and every execution goes through the helper.
        /// </summary>
        public TemperatureZoneFanModeApi(RestSharpSingletonBase restSharpSingletonBase, Helper helper)
        {
            _restSharpSingletonBase = restSharpSingletonBase;
            _helper = helper;
        }

        public void PutFanMode(string accessToken, string zoneId, TemperatureZoneFanModeRequest request,
            Action<DataResponse<IRestResponse>> success, 
            Action<DataResponse<Exception>> ex)
        {
            // {zoneId} here is a RestSharp placeholder and not C# interpolation, because the
            // string has no $ prefix. The AddUrlSegment call that follows is what fills it in.
            var httpRequest = _restSharpSingletonBase.Factory.Create("emea/api/v1/temperatureZone/{zoneId}/fanMode", Method.PUT);
            httpRequest.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            // Convert.ToString on a string returns that same string, so zoneId is passed through
            // unchanged.
            httpRequest.AddUrlSegment("zoneId", Convert.ToString(zoneId));
            httpRequest.AddParameter("request", System.Convert.ToString(request));
            httpRequest.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            httpRequest.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));
            // The fan mode model is attached as the PUT body and is sent together with the headers
            // set above.
            httpRequest.AddBody(request);

            _helper.ExecuteAsync(httpRequest, success, ex);

        }

      /// <summary>
      /// Awaitable form: the path, headers and body are built the same way, and the helper's task
      /// yields the raw response.
      /// </summary>
      public async Task<IRestResponse> PutFanModeAsync(string accessToken, string zoneId, TemperatureZoneFanModeRequest request)
        {
            var httpRequest = _restSharpSingletonBase.Factory.Create("emea/api/v1/temperatureZone/{zoneId}/fanMode", Method.PUT);
            httpRequest.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            httpRequest.AddUrlSegment("zoneId", Convert.ToString(zoneId));
            httpRequest.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            httpRequest.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));
            httpRequest.AddBody(request);

            return await _helper.ExecuteTaskAsync(httpRequest);
        }
    }
}
