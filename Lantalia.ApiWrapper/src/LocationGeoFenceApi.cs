/*
 * Builds and sends the REST calls for a location's geofences. Each operation creates a request
 * from the shared factory, fills the {locationId} placeholder, attaches the session id as a bearer
 * token and the configured application id as headers, and hands the request to the shared Helper.
 * The void variants pass the caller's success and exception callbacks to Helper.ExecuteAsync,
 * while the async variants await Helper.ExecuteTaskAsync and return the raw response. Both
 * dependencies come from the constructor and are used by every call.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ExternalConfigurations;
using RestSharp.Shim;
using RenleTec.WebApi.Models.EMEA.Location.Requests;

namespace Lantalia.ApiWrapper
{
    public class LocationGeoFenceApi : ILocationGeoFenceApi
    {
        /// <summary>
        /// Each method calls Factory.Create once and keeps the result in a local, so requests are
        /// not shared between calls.
        /// </summary>
        RestSharpSingletonBase _restSharpSingletonBase;
        /// <summary>
        /// Runs every built request: the callback methods use ExecuteAsync and the Task methods
        /// ExecuteTaskAsync.
        /// </summary>
        private readonly Helper _helper;

        /// <summary>
        /// Neither argument is checked for null here; a null only shows up when a method first uses
        /// it.
        /// </summary>
        public LocationGeoFenceApi(RestSharpSingletonBase restSharpSingletonBase, Helper helper)
        {
            _restSharpSingletonBase = restSharpSingletonBase;
            _helper = helper;
        }
        public void GetGeoPerimeters(string sessionId, string locationId, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex)
        {
            var request = _restSharpSingletonBase.Factory.Create("emea/api/v1/location/{locationId}/geoPerimeters", Method.GET);
            // Every method sets this same format string on its request; keep them in step if it
            // changes.
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            request.AddUrlSegment("locationId", Convert.ToString(locationId));                                    
            // The session id is sent as a bearer token; a null sessionId still yields the header
            // value "bearer " because string concatenation treats null as empty.
            request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + sessionId));
            // ApplicationId is read from SharedConfig on each call, so a changed value applies to
            // the next request built.
            request.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));
            // The outcome reaches the caller only through success or ex; this method returns
            // nothing.
            _helper.ExecuteAsync(request, success, ex);
        }

        public async Task<IRestResponse> GetGeoPerimetersAsync(string sessionId, string locationId)
        {
            var request = _restSharpSingletonBase.Factory.Create("emea/api/v1/location/{locationId}/geoPerimeters", Method.GET);
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            request.AddUrlSegment("locationId", Convert.ToString(locationId));
            request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + sessionId));
            request.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));
            // Returns the helper's IRestResponse as it is, with no status check here, so the
            // caller must inspect it.
            return await _helper.ExecuteTaskAsync(request);
        }

        public void PutGeoPerimeters(string sessionId, string locationId, EditGeoFenceRequest request, Action<DataResponseBase> success, Action<DataResponse<Exception>> ex)
        {
            // Named _request because the parameter request already holds the body object.
            var _request = _restSharpSingletonBase.Factory.Create("emea/api/v1/location/{locationId}/geoPerimeters", Method.PUT);
            _request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            _request.AddUrlSegment("locationId", Convert.ToString(locationId));            
            // Adds the body object's string form as a parameter named "request";
            // PutGeoPerimetersAsync builds the same call without this parameter.
            _request.AddParameter("request", Convert.ToString(request));
            _request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + sessionId));
            _request.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));
            _request.AddBody(request);
            _helper.ExecuteAsync(_request, success, ex);
        }

        public async Task<IRestResponse> PutGeoPerimetersAsync(string sessionId, string locationId, EditGeoFenceRequest request)
        {
            var _request = _restSharpSingletonBase.Factory.Create("emea/api/v1/location/{locationId}/geoPerimeters", Method.PUT);
            _request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            _request.AddUrlSegment("locationId", Convert.ToString(locationId));
            _request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + sessionId));
            _request.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));
            _request.AddBody(request);
            
            return await _helper.ExecuteTaskAsync(_request);
        }

        public void PostGeoPerimeters(string sessionId, string locationId, NewGeoFenceRequest request, Action<DataResponseBase> success, Action<DataResponse<Exception>> ex)
        {            
            var _request = _restSharpSingletonBase.Factory.Create("emea/api/v1/location/{locationId}/geoPerimeters", Method.POST);
            _request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            _request.AddUrlSegment("locationId", Convert.ToString(locationId));
            // As in PutGeoPerimeters, only the callback form adds this string parameter;
            // PostGeoPerimetersAsync omits it.
            _request.AddParameter("request", Convert.ToString(request));
            _request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + sessionId));
            _request.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));
            _request.AddBody(request);
            _helper.ExecuteAsync(_request, success, ex);
        }

        public async Task<IRestResponse> PostGeoPerimetersAsync(string sessionId, string locationId, NewGeoFenceRequest request)
        {
            var _request = _restSharpSingletonBase.Factory.Create("emea/api/v1/location/{locationId}/geoPerimeters", Method.POST);
            _request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            _request.AddUrlSegment("locationId", Convert.ToString(locationId));
            _request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + sessionId));
            _request.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));
            _request.AddBody(request);

            return await _helper.ExecuteTaskAsync(_request);
        }

        public void DeleteGeoPerimeters(string sessionId, string locationId, string geofenceId, Action<DataResponseBase> success, Action<DataResponse<Exception>> ex)
        {
            // The query-string part of the template is also a placeholder, filled by the second
            // AddUrlSegment call; for locationId "12" and geofenceId "7" the template becomes
            // emea/api/v1/location/12/geoPerimeters?geofenceId=7.
            var request = _restSharpSingletonBase.Factory.Create("emea/api/v1/location/{locationId}/geoPerimeters?geofenceId={geofenceId}", Method.DELETE);
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            request.AddUrlSegment("locationId", Convert.ToString(locationId));
            request.AddUrlSegment("geofenceId", Convert.ToString(geofenceId));
            request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + sessionId));
            request.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));
            _helper.ExecuteAsync(request, success, ex);
        }

        public async Task<IRestResponse> DeleteGeoPerimetersAsync(string sessionId, string locationId, string geofenceId)
        {
            // Builds the same URL and headers as DeleteGeoPerimeters, but returns the response to
            // the caller instead of routing it through callbacks.
            var request = _restSharpSingletonBase.Factory.Create("emea/api/v1/location/{locationId}/geoPerimeters?geofenceId={geofenceId}", Method.DELETE);
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            request.AddUrlSegment("locationId", Convert.ToString(locationId));
            request.AddUrlSegment("geofenceId", Convert.ToString(geofenceId));
            request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + sessionId));
            request.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));
            return await _helper.ExecuteTaskAsync(request);
        }
    }
}
