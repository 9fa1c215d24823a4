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
    public class LocationInstallationInfoApi : ILocationInstallationInfoApi
    {
        /// <summary>
        /// The helper executes requests for both the callback and the task forms.
        /// </summary>
        private RestSharpSingletonBase _restSharpSingletonBase;
        private readonly Helper _helper;

        /// <summary>
        /// Instantiates a new instance of a LocationInstallationInfoApi.
        /// </summary>
        /// <param name="restSharpSingletonBase"></param>
        /// <param name="helper"></param>
        public LocationInstallationInfoApi(RestSharpSingletonBase restSharpSingletonBase, Helper helper)
        {
            _restSharpSingletonBase = restSharpSingletonBase;
            _helper = helper;
        }

        /// <summary>
        /// Fetch the installation info of a location.
        ///
        /// <para>Operation: getInstallationInfoByLocationIdAndIncludeTemperatureControlSystems</para>
        /// </summary>
        /// <param name="accessToken">Users's access token.</param>
        /// <param name="locationId">Location ID.</param>
        /// <param name="includeTemperatureControlSystems">whether to include TCSs in device collection.</param>
        /// <param name="success">Success callback.</param>
        /// <param name="ex">Exception callback.</param>
        /// <returns></returns>
        public void GetInstallationInfoByLocationIdAndIncludeTemperatureControlSystems(string accessToken, System.String locationId, System.Boolean includeTemperatureControlSystems, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex)
        {
            // Route scoped to one location; the bool is formatted as "True" or "False".
            var request = _restSharpSingletonBase.Factory.Create(string.Format("emea/api/v1/location/{0}/installationInfo?includeTemperatureControlSystems={1}", locationId, includeTemperatureControlSystems), Method.GET);
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            request.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));

            // Non-blocking; the response reaches the success callback.
            _helper.ExecuteAsync(request, success, ex);
        }

        /// <summary>
        /// Fetch the installation info of a location.
        ///
        /// <para>Operation: getInstallationInfoByLocationIdAndIncludeTemperatureControlSystems</para>
        /// </summary>
        /// <param name="accessToken">Users's access token.</param>
        /// <param name="locationId">Location ID.</param>
        /// <param name="includeTemperatureControlSystems">whether to include TCSs in device collection.</param>
        /// <returns></returns>
        public async Task<IRestResponse> GetInstallationInfoByLocationIdAndIncludeTemperatureControlSystemsAsync(string accessToken, string locationId, bool includeTemperatureControlSystems)
        {
            // Keep this route identical to the callback form above.
            var request = _restSharpSingletonBase.Factory.Create(string.Format("emea/api/v1/location/{0}/installationInfo?includeTemperatureControlSystems={1}", locationId, includeTemperatureControlSystems), Method.GET);
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            request.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));

            return await _helper.ExecuteTaskAsync(request);
        }

        /// <summary>
        /// Fetch the installation info of all locations registered to a user.
        ///
        /// <para>Operation: getInstallationInfoByUserIdAndIncludeTemperatureControlSystems</para>
        /// </summary>
        /// <param name="accessToken">Users's access token.</param>
        /// <param name="userId">User ID.</param>
        /// <param name="includeTemperatureControlSystems">whether to include TCSs in device collection.</param>
        /// <param name="success">Success callback.</param>
        /// <param name="ex">Exception callback.</param>
        /// <returns></returns>
        public void GetInstallationInfoByUserIdAndIncludeTemperatureControlSystems(string accessToken, System.String userId, System.Boolean includeTemperatureControlSystems, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex)
        {
            // Route for all of a user's locations. userId goes in the query, not the path, so
            // there is no location segment. An example query is
            // "?userId=42&includeTemperatureControlSystems=False".
            var request = _restSharpSingletonBase.Factory.Create(string.Format("emea/api/v1/location/installationInfo?userId={0}&includeTemperatureControlSystems={1}", userId, includeTemperatureControlSystems), Method.GET);
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            request.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));

            // Non-blocking; the response reaches the success callback.
            _helper.ExecuteAsync(request, success, ex);
        }

        /// <summary>
        /// Fetch the installation info of all locations registered to a user.
        ///
        /// <para>Operation: getInstallationInfoByUserIdAndIncludeTemperatureControlSystems</para>
        /// </summary>
        /// <param name="accessToken">Users's access token.</param>
        /// <param name="userId">User ID.</param>
        /// <param name="includeTemperatureControlSystems">whether to include TCSs in device collection.</param>
        /// <returns></returns>
        public async Task<IRestResponse> GetInstallationInfoByUserIdAndIncludeTemperatureControlSystemsAsync(string accessToken, string userId, bool includeTemperatureControlSystems)
        {
            // Same query layout as the callback form; the parameter order in the string is only
            // for readability.
            var request = _restSharpSingletonBase.Factory.Create(string.Format("emea/api/v1/location/installationInfo?userId={0}&includeTemperatureControlSystems={1}", userId, includeTemperatureControlSystems), Method.GET);
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            request.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));

            return await _helper.ExecuteTaskAsync(request);
        }
    }
}
