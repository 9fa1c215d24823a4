/*
 * Renames a temperature zone with an HTTP PUT to the zone's name path, carrying a name request
 * model as the body. The callback form and the task form each create a request from the shared
 * factory and fill the zoneId placeholder through a URL segment. They add the token and
 * application id headers and then delegate execution to the injected helper.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using RestSharp.Shim;
using ExternalConfigurations;
using RenleTec.WebApi.Models.EMEA.TemperatureZone.Requests;

namespace Lantalia.ApiWrapper
{
    public class TemperatureZoneNameApi:ITemperatureZoneNameApi
    {

        private RestSharpSingletonBase _restSharpSingletonBase;
        private readonly Helper _helper;

        /// <summary>
        /// The factory holder and the helper are captured once here. Both methods of this class
        /// depend on them for every call.
        /// </summary>
        public TemperatureZoneNameApi(RestSharpSingletonBase restSharpSingletonBase, Helper helper)
        {
            _restSharpSingletonBase = restSharpSingletonBase;
            _helper = helper;
        }

        public void PutName(string accessToken, string zoneId, TemperatureZoneZoneNameRequest request,  System.Action<DataResponse<IRestResponse>> success,  System.Action<DataResponse<Exception>> ex)
        {
            // The literal "{zoneId}" is a RestSharp placeholder, which AddUrlSegment two lines
            // below replaces with the zone id.
            var httpRequest = _restSharpSingletonBase.Factory.Create("emea/api/v1/temperatureZone/{zoneId}/name", Method.PUT);
            httpRequest.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            httpRequest.AddUrlSegment("zoneId", Convert.ToString(zoneId));
            httpRequest.AddParameter("request", System.Convert.ToString(request));
            httpRequest.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            httpRequest.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));
			// The name model goes out as the request body for the PUT.
			httpRequest.AddBody(request);
            
            // Because the method is void, results reach the caller only through the success or ex
            // callbacks passed to the helper.
            _helper.ExecuteAsync(httpRequest, success, ex);

        }

      /// <summary>
      /// Same request as PutName but awaited, returning the unparsed IRestResponse.
      /// </summary>
      public async Task<IRestResponse> PutNameAsync(string accessToken, string zoneId, TemperatureZoneZoneNameRequest request)
         {
            var httpRequest = _restSharpSingletonBase.Factory.Create("emea/api/v1/temperatureZone/{zoneId}/name", Method.PUT);
            httpRequest.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            httpRequest.AddUrlSegment("zoneId", Convert.ToString(zoneId));
            httpRequest.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            httpRequest.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));
            httpRequest.AddBody(request);

            return await _helper.ExecuteTaskAsync(httpRequest);
        }
    }
}
