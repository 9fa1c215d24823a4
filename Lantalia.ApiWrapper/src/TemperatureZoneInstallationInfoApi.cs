using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using System;
using ExternalConfigurations;
using RestSharp.Shim;
using RenleTec.WebApi.Models.EMEA.DomesticHotWater.Responses;
using RenleTec.WebApi.Models;

namespace Lantalia.ApiWrapper
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public class TemperatureZoneInstallationInfoApi : ITemperatureZoneInstallationInfoApi
    {
        /// <summary>
        /// Supplies the factory that creates requests from templates holding a {zoneId}
        /// placeholder.
        /// </summary>
        private RestSharpSingletonBase _restSharpSingletonBase;
        /// <summary>
        /// Runs each request either with callbacks or as an awaitable task.
        /// </summary>
        private readonly Helper _helper;

        /// <summary>
        /// Initializes a new instance of the <see cref="TemperatureZoneInstallationInfoApi"/> class.
        /// </summary>
        /// <param name="restSharpSingletonBase">The rest sharp singleton.</param>
        /// <param name="helper">The helper to run the async execution.</param>
        public TemperatureZoneInstallationInfoApi(RestSharpSingletonBase restSharpSingletonBase, Helper helper)
        {
            // Both dependencies are stored unchecked.
            this._restSharpSingletonBase = restSharpSingletonBase;
            this._helper = helper;
        }

        /// <summary>
        /// Get the installation information associated with the temperature zone.
        /// </summary>
        /// <param name="accessToken">OAuth Token for individual consumer.</param>
        public void GetInstallationInfo(string accessToken, string zoneId, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex)
        {
            // create path and map variables
            var request = _restSharpSingletonBase.Factory.Create("emea/api/v1/temperatureZone/{zoneId}/installationInfo", Method.GET);

            // date format
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");

            // add path parameter if any
            request.AddUrlSegment("zoneId", Convert.ToString(zoneId)); // path parameter

            // add OAuth
            request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            // The application id comes from shared configuration, read again on every call.
            request.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));

            // make the HTTP request
            _helper.ExecuteAsync(request, success, ex);
        }


        /// <summary>
        /// Get the installation information associated with the temperature zone.
        /// </summary>
        /// <param name="accessToken">OAuth Token for individual consumer.</param>
        /// <returns>Task of IRestResponse</returns>
        public async Task<IRestResponse> GetInstallationInfoAsync(string accessToken, string zoneId)
        {
            // create path and map variables
            var request = _restSharpSingletonBase.Factory.Create("emea/api/v1/temperatureZone/{zoneId}/installationInfo", Method.GET);

            // date format
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");

            // add path parameter if any
            request.AddUrlSegment("zoneId", Convert.ToString(zoneId)); // path parameter

            // add OAuth
            request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            // The zone id fills the {zoneId} segment; the segment name must match the template
            // placeholder.
            request.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));

            // make the HTTP request
            return await _helper.ExecuteTaskAsync(request);
        }
    }
}
