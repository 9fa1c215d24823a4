using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using System;
using ExternalConfigurations;
using RestSharp.Shim;
using RenleTec.WebApi.Models.EMEA.DomesticHotWater.Responses;

namespace Lantalia.ApiWrapper
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints
    /// </summary>
    public class TemperatureControlSystemInstallationInfoApi : ITemperatureControlSystemInstallationInfoApi
    {
        /// <summary>
        /// Supplies the factory that creates a request from a path template with a {systemId}
        /// placeholder.
        /// </summary>
        private RestSharpSingletonBase _restSharpSingletonBase;
        /// <summary>
        /// Sends the request; the callback method returns at once and reports later through the
        /// callbacks.
        /// </summary>
        private readonly Helper _helper;

        /// <summary>
        /// Initializes a new instance of the <see cref="TemperatureControlSystemInstallationInfoApi"/> class.
        /// </summary>
        /// <param name="restSharpSingletonBase">The rest sharp singleton.</param>
        /// <param name="helper">The helper to run the async execution.</param>
        public TemperatureControlSystemInstallationInfoApi(RestSharpSingletonBase restSharpSingletonBase, Helper helper)
        {
            // No argument check is made; a null dependency surfaces on the first call.
            this._restSharpSingletonBase = restSharpSingletonBase;
            this._helper = helper;
        }

        /// <summary>
        /// Get the installation information associated with the temperature control system.
        /// </summary>
        /// <param name="accessToken">OAuth Token for individual consumer.</param>
        public void GetInstallationInfo(string accessToken, string systemId, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex)
        {
            // create path and map variables
            var request = _restSharpSingletonBase.Factory.Create("emea/api/v1/temperatureControlSystem/{systemId}/installationInfo", Method.GET);

            // date format
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");

            // add path parameter if any
            request.AddUrlSegment("systemId", Convert.ToString(systemId)); // path parameter

            // add OAuth
            request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            // The application id comes from shared configuration, so every instance sends the same
            // value.
            request.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));

            // make the HTTP request
            _helper.ExecuteAsync(request, success, ex);
        }


        /// <summary>
        /// Get the installation information associated with the temperature control system.
        /// </summary>
        /// <param name="accessToken">OAuth Token for individual consumer.</param>
        /// <returns>Task of IRestResponse</returns>
        public async Task<IRestResponse> GetInstallationInfoAsync(string accessToken, string systemId)
        {
            // create path and map variables
            var request = _restSharpSingletonBase.Factory.Create("emea/api/v1/temperatureControlSystem/{systemId}/installationInfo", Method.GET);

            // date format
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");

            // add path parameter if any
            request.AddUrlSegment("systemId", Convert.ToString(systemId)); // path parameter

            // add OAuth
            request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            // The system id fills the {systemId} segment of the template; the segment name has to
            // match the placeholder or the template text stays in the path.
            request.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));

            // make the HTTP request
            return await _helper.ExecuteTaskAsync(request);
        }
    }
}
