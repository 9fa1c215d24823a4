/*
 * Changes a temperature zone's setpoints with HTTP PUTs to three sibling paths: heatSetpoint,
 * coolSetpoint and singleSetpoint. Each has a callback method and an awaitable method. Every
 * method creates a request from the shared factory, sets the date format, and fills the zoneId
 * placeholder through a URL segment. It then adds the bearer token and application id headers and
 * attaches a request model of a matching type as the body. The injected helper executes the
 * request and returns the result either through the success or ex callbacks or as a task of the
 * raw response.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using RestSharp.Shim;
using ExternalConfigurations;
using RenleTec.WebApi.Models.EMEA.TemperatureZone.Requests;

namespace Lantalia.ApiWrapper
{
    public class TemperatureZoneSetpointApi:ITemperatureZoneSetpointApi
    {

        private RestSharpSingletonBase _restSharpSingletonBase;
        private readonly Helper _helper;

        /// <summary>
        /// Stores the factory holder and the helper. All six methods build and run their requests
        /// through these two objects.
        /// </summary>
        public TemperatureZoneSetpointApi(RestSharpSingletonBase restSharpSingletonBase, Helper helper)
        {
            _restSharpSingletonBase = restSharpSingletonBase;
            _helper = helper;
        }

        /// <summary>
        /// PUT of the heating setpoint. The heat setpoint model is the body, and the result arrives
        /// through the callbacks.
        /// </summary>
        public void PutHeatSetpoint(string accessToken, string zoneId, TemperatureZoneHeatSetpointRequest request,
            Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex)
        {
            // The string has no $ prefix, so "{zoneId}" is a RestSharp placeholder that the
            // AddUrlSegment call on the next line resolves.
            var httpRequest = _restSharpSingletonBase.Factory.Create("emea/api/v1/temperatureZone/{zoneId}/heatSetpoint", Method.PUT);
            httpRequest.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            httpRequest.AddUrlSegment("zoneId", Convert.ToString(zoneId));
            httpRequest.AddParameter("request", System.Convert.ToString(request));
            httpRequest.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            httpRequest.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));
            // The heat setpoint model is attached as the PUT body.
            httpRequest.AddBody(request);

            _helper.ExecuteAsync(httpRequest, success, ex);

        }

      /// <summary>
      /// Awaitable heat setpoint PUT with the same path, headers and body. It returns the unparsed
      /// response.
      /// </summary>
      public async Task<IRestResponse> PutHeatSetpointAsync(string accessToken, string zoneId, TemperatureZoneHeatSetpointRequest request)
        {
            var httpRequest = _restSharpSingletonBase.Factory.Create("emea/api/v1/temperatureZone/{zoneId}/heatSetpoint", Method.PUT);
            httpRequest.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            httpRequest.AddUrlSegment("zoneId", Convert.ToString(zoneId));
            httpRequest.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            httpRequest.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));
            httpRequest.AddBody(request);

            return await _helper.ExecuteTaskAsync(httpRequest);
        }
        
        
          /// <summary>
          /// PUT of the cooling setpoint to the coolSetpoint path. The cool setpoint model is the
          /// body.
          /// </summary>
          public void PutCoolSetpoint(string accessToken, string zoneId,
            TemperatureZoneCoolSetpointRequest request,
            Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex)
        {
            var httpRequest = _restSharpSingletonBase.Factory.Create("emea/api/v1/temperatureZone/{zoneId}/coolSetpoint", Method.PUT);
            httpRequest.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            // The zone id replaces the "{zoneId}" placeholder in the coolSetpoint path.
            httpRequest.AddUrlSegment("zoneId", Convert.ToString(zoneId));
            httpRequest.AddParameter("request", System.Convert.ToString(request));
            httpRequest.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            httpRequest.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));
            httpRequest.AddBody(request);

            // Void method: results come back only through the success or ex callbacks given to the
            // helper.
            _helper.ExecuteAsync(httpRequest, success, ex);

        }

      /// <summary>
      /// Awaitable cool setpoint PUT that yields the raw IRestResponse.
      /// </summary>
      public async Task<IRestResponse> PutCoolSetpointAsync(string accessToken, string zoneId, TemperatureZoneCoolSetpointRequest request)
        {
            var httpRequest = _restSharpSingletonBase.Factory.Create("emea/api/v1/temperatureZone/{zoneId}/coolSetpoint", Method.PUT);
            httpRequest.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            httpRequest.AddUrlSegment("zoneId", Convert.ToString(zoneId));
            httpRequest.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            httpRequest.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));
            httpRequest.AddBody(request);

            return await _helper.ExecuteTaskAsync(httpRequest);
		}
		
		/// <summary>
		/// PUT to the singleSetpoint path, using a single setpoint model as the body.
		/// </summary>
		public void PutSingleSetpoint(string accessToken, string zoneId,
			TemperatureZoneSingleSetpointRequest request,
			Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex)
		{
			var httpRequest = _restSharpSingletonBase.Factory.Create("emea/api/v1/temperatureZone/{zoneId}/singleSetpoint", Method.PUT);
			httpRequest.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
			// Fills the "{zoneId}" placeholder in the singleSetpoint path.
			httpRequest.AddUrlSegment("zoneId", Convert.ToString(zoneId));
			httpRequest.AddParameter("request", System.Convert.ToString(request));
			httpRequest.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
			httpRequest.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));
			httpRequest.AddBody(request);

			// Execution and delivery of results are handed to the helper, which calls success or
			// ex.
			_helper.ExecuteAsync(httpRequest, success, ex);

		}

		/// <summary>
		/// Awaitable single setpoint PUT. It uses the same path, headers and body and returns the
		/// raw response.
		/// </summary>
		public async Task<IRestResponse> PutSingleSetpointAsync(string accessToken, string zoneId, TemperatureZoneSingleSetpointRequest request)
		{
			var httpRequest = _restSharpSingletonBase.Factory.Create("emea/api/v1/temperatureZone/{zoneId}/singleSetpoint", Method.PUT);
			httpRequest.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
			httpRequest.AddUrlSegment("zoneId", Convert.ToString(zoneId));
			httpRequest.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
			httpRequest.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));
			httpRequest.AddBody(request);

			return await _helper.ExecuteTaskAsync(httpRequest);
		}
		
    }
}
