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
    public class LocationGeoPositionApi : ILocationGeoPositionApi
    {
        /// <summary>
        /// Stored dependencies; the factory is used for every request.
        /// </summary>
        private RestSharpSingletonBase _restSharpSingletonBase;
        private readonly Helper _helper;

        /// <summary>
        /// Instantiates a new instance of a LocationGeoPositionApi.
        /// </summary>
        /// <param name="restSharpSingletonBase"></param>
        /// <param name="helper"></param>
        public LocationGeoPositionApi(RestSharpSingletonBase restSharpSingletonBase, Helper helper)
        {
            _restSharpSingletonBase = restSharpSingletonBase;
            _helper = helper;
        }

        /// <summary>
        /// Update the geographic position (geo-fencing) of the location.
        ///
        /// <para>Operation: putGeo</para>
        /// </summary>
        /// <param name="accessToken">Users's access token.</param>
        /// <param name="locationId">The id of the location.</param>
        /// <param name="request">The geo position of the location.</param>
        /// <param name="success">Success callback.</param>
        /// <param name="ex">Exception callback.</param>
        /// <returns></returns>
        public void PutGeo(string accessToken, System.String locationId, EditLocationGeoRequest request, Action<DataResponseBase> success, Action<DataResponse<Exception>> ex)
        {
            // Unlike the other classes, the id goes through a "{locationId}" placeholder that
            // AddUrlSegment fills in. If that call is removed, the literal braces stay in the
            // path.
            var restRequest = _restSharpSingletonBase.Factory.Create("emea/api/v1/location/{locationId}/geo", Method.PUT);
            restRequest.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            // Fills the placeholder in the path. Convert.ToString on a null string gives an empty
            // string, which leaves an empty path segment.
            restRequest.AddUrlSegment("locationId", Convert.ToString(locationId));
            // Present only in the callback form, like the string parameters in the notification
            // PUTs.
            restRequest.AddParameter("request", Convert.ToString(request));
            restRequest.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            restRequest.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));

            // The geo position object becomes the PUT body.
            restRequest.AddBody(request);

            _helper.ExecuteAsync(restRequest, success, ex);
        }

        /// <summary>
        /// Update the geographic position (geo-fencing) of the location.
        ///
        /// <para>Operation: putGeo</para>
        /// </summary>
        /// <param name="accessToken">Users's access token.</param>
        /// <param name="locationId">The id of the location.</param>
        /// <param name="request">The geo position of the location.</param>
        /// <returns></returns>
        public async Task<IRestResponse> PutGeoAsync(string accessToken, string locationId, EditLocationGeoRequest request)
        {
            // The same placeholder route as PutGeo; the segment name here must match the one in
            // AddUrlSegment.
            var restRequest = _restSharpSingletonBase.Factory.Create("emea/api/v1/location/{locationId}/geo", Method.PUT);
            restRequest.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            // Must match the "{locationId}" name in the template exactly, or the placeholder is
            // not replaced.
            restRequest.AddUrlSegment("locationId", Convert.ToString(locationId));
            restRequest.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            restRequest.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));

            restRequest.AddBody(request);

            return await _helper.ExecuteTaskAsync(restRequest);
        }
    }
}
