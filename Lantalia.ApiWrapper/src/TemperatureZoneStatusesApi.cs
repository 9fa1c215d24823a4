/*
 * Queries the status of temperature zones with HTTP GETs to one status path, filtered either by a
 * system id or by a location id in the query string. Each filter has a callback method and an
 * awaitable method. All four methods build a request from the shared factory with the token and
 * application id headers and then pass it to the injected helper.
 */
using System.Threading.Tasks;
using ExternalConfigurations;
using RestSharp.Shim;

namespace Lantalia.ApiWrapper
{
    public class TemperatureZoneStatusesApi : ITemperatureZoneStatusesApi
    {
        private RestSharpSingletonBase _restSharpSingletonBase;
        private readonly Helper _helper;

        /// <summary>
        /// Captures the factory holder and the helper. Every request in this class is built and
        /// executed through them.
        /// </summary>
        public TemperatureZoneStatusesApi(RestSharpSingletonBase restSharpSingletonBase, Helper helper)
        {
            _restSharpSingletonBase = restSharpSingletonBase;
            _helper = helper;
        }

        /// <summary>
        /// Status of the zones under one system. The outcome is delivered through the success or ex
        /// callbacks.
        /// </summary>
        public void GetStatusBySystemId(string accessToken, string systemId,  System.Action<DataResponse<IRestResponse>> success,  System.Action<DataResponse<System.Exception>> ex)
        {
            // systemId is concatenated into the query, so "42" gives
            // "emea/api/v1/temperatureZone/status?systemId=42". A null id leaves the value empty.
            var request = _restSharpSingletonBase.Factory.Create("emea/api/v1/temperatureZone/status?systemId=" + systemId, Method.GET);
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            request.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            request.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));
            
            _helper.ExecuteAsync(request, success, ex);
            
        }
        /// <summary>
        /// Awaitable system-id query. It awaits the helper's task and returns the raw response.
        /// </summary>
        public async Task<IRestResponse> GetStatusBySystemIdAsync (string accessToken, string systemId)
        {
            var request = _restSharpSingletonBase.Factory.Create("emea/api/v1/temperatureZone/status?systemId=" + systemId, Method.GET);
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            request.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            request.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));

            return await _helper.ExecuteTaskAsync(request);
        }




        /// <summary>
        /// Same status path as the system-id query, but the query key is locationId. The result
        /// comes through the callbacks.
        /// </summary>
        public void GetStatusByLocationId(string accessToken, string locationId,  System.Action<DataResponse<IRestResponse>> success,  System.Action<DataResponse<System.Exception>> ex)
        {
            // locationId "7" produces "emea/api/v1/temperatureZone/status?locationId=7".
            var request = _restSharpSingletonBase.Factory.Create("emea/api/v1/temperatureZone/status?locationId=" + locationId, Method.GET);
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            request.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            request.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));

            _helper.ExecuteAsync(request, success, ex);
        } 

        /// <summary>
        /// Awaitable location-id query with the same headers. It returns the unparsed response.
        /// </summary>
        public async Task<IRestResponse> GetStatusByLocationIdAsync(string accessToken, string locationId)
        {
            var request = _restSharpSingletonBase.Factory.Create("emea/api/v1/temperatureZone/status?locationId=" + locationId, Method.GET);
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            request.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            request.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));

            return await _helper.ExecuteTaskAsync(request);
        }
    }
}
