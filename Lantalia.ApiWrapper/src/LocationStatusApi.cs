using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net;
using System.Threading.Tasks;
using ExternalConfigurations;
using RestSharp.Shim;
using RenleTec.WebApi.Models.EMEA.Location.Requests;

namespace Lantalia.ApiWrapper
{
    /// <summary>
    /// Represents a collection of functions to interact with the API endpoints.
    /// </summary>
    public class LocationStatusApi : ILocationStatusApi
    {
        /// <summary>
        /// Same pair of dependencies as the other API classes; both are stored without null checks.
        /// </summary>
        private RestSharpSingletonBase _restSharpSingletonBase;
        private readonly Helper _helper;

        /// <summary>
        /// Instantiates a new instance of a LocationStatusApi.
        /// </summary>
        /// <param name="restSharpSingletonBase"></param>
        /// <param name="helper"></param>
        public LocationStatusApi(RestSharpSingletonBase restSharpSingletonBase, Helper helper)
        {
            _restSharpSingletonBase = restSharpSingletonBase;
            _helper = helper;
        }

        /// <summary>
        /// Fetch a locaion's status.
        ///
        /// <para>Operation: getStatus</para>
        /// </summary>
        /// <param name="accessToken">Users's access token.</param>
        /// <param name="locationId">Location ID.</param>
        /// <param name="includeTemperatureControlSystems">whether to include TCSs in device collection.</param>
        /// <param name="success">Success callback.</param>
        /// <param name="ex">Exception callback.</param>
        /// <returns></returns>
        public void GetStatus(string accessToken, System.String locationId, System.Boolean includeTemperatureControlSystems, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex)
        {
            // string.Format writes the bool as "True" or "False", with a capital letter, so the
            // query reads, for example, "?includeTemperatureControlSystems=True". locationId is
            // not escaped.
            var request = _restSharpSingletonBase.Factory.Create(string.Format("emea/api/v1/location/{0}/status?includeTemperatureControlSystems={1}", locationId, includeTemperatureControlSystems), Method.GET);
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            // The application id header comes from shared config, as in every other call.
            request.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));

            // Returns before the response arrives; the result goes to success or ex.
            _helper.ExecuteAsync(request, success, ex);
        }

        /// <summary>
        /// Fetch a locaion's status.
        ///
        /// <para>Operation: getStatus</para>
        /// </summary>
        /// <param name="accessToken">Users's access token.</param>
        /// <param name="locationId">Location ID.</param>
        /// <param name="includeTemperatureControlSystems">whether to include TCSs in device collection.</param>
        /// <returns></returns>
        public async Task<IRestResponse> GetStatusAsync(string accessToken, string locationId, bool includeTemperatureControlSystems)
        {
            // The same URL construction as GetStatus, so the bool is again sent capitalized.
            var request = _restSharpSingletonBase.Factory.Create(string.Format("emea/api/v1/location/{0}/status?includeTemperatureControlSystems={1}", locationId, includeTemperatureControlSystems), Method.GET);
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            request.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));

            return await _helper.ExecuteTaskAsync(request);
        }
    }
}
