/*
 * Reads and replaces the tracking settings of one device at api/devices/{deviceId}/tracking. Each
 * method creates the request from the shared factory with the placeholder path, fills the
 * placeholder with the int device id through AddUrlSegment, sets the date pattern and the bearer
 * and applicationId headers, and sends it through the shared Helper. The callback forms pass their
 * success and ex actions to _helper.ExecuteAsync; the Async forms return the raw response from
 * _helper.ExecuteTaskAsync. The PUT forms also attach the tracking request as the body.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ExternalConfigurations;
using RestSharp.Shim;
using RenleTec.WebApi.Models.Requests;

namespace Lantalia.ApiWrapper.Na
{
    public class DeviceTrackingApi : IDeviceTrackingApi
    {
        private RestSharpSingletonBase _restSharpSingletonBase;

        private readonly Helper _helper;

        public DeviceTrackingApi(RestSharpSingletonBase restSharpSingletonBase, Helper helper)
        {
            _restSharpSingletonBase = restSharpSingletonBase;
            _helper = helper;
        }
        /// <summary>
        /// Sends the tracking request as the PUT body for the given device; success is reported
        /// only as a DataResponseBase.
        /// </summary>
        public void PutTracking(string accessToken, int deviceId, DeviceTrackingRequest deviceTracking, Action<DataResponseBase> success, Action<DataResponse<Exception>> ex)
        {
            // The {deviceId} placeholder must keep the same name as the AddUrlSegment call below,
            // or the id will not be put into the path.
            var restRequest = _restSharpSingletonBase.Factory.Create("api/devices/{deviceId}/tracking", Method.PUT);
            restRequest.DateFormat("yyyy-MM-ddTHH:mm");
            // For example, deviceId 15 becomes the segment "15", giving api/devices/15/tracking.
            restRequest.AddUrlSegment("deviceId", Convert.ToString(deviceId));
            restRequest.AddParameter("deviceTracking", Convert.ToString(deviceTracking));
            restRequest.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            restRequest.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationIdNa));
            restRequest.AddBody(deviceTracking);
            _helper.ExecuteAsync(restRequest, success, ex);
        }

        /// <summary>
        /// Builds the same PUT, with the tracking request as the body, and returns the helper's
        /// response unchecked.
        /// </summary>
        public async Task<IRestResponse> PutTrackingAsync(string accessToken, int deviceId, DeviceTrackingRequest deviceTracking)
        {
            var restRequest = _restSharpSingletonBase.Factory.Create("api/devices/{deviceId}/tracking", Method.PUT);
            restRequest.DateFormat("yyyy-MM-ddTHH:mm");
            restRequest.AddUrlSegment("deviceId", Convert.ToString(deviceId));
            restRequest.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            restRequest.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationIdNa));
            restRequest.AddBody(deviceTracking);
            return await _helper.ExecuteTaskAsync(restRequest);
        }

        /// <summary>
        /// Builds the GET for a device's tracking; its success callback is typed as
        /// DataResponseBase, so it is handed no typed response.
        /// </summary>
        public void GetTracking(string accessToken, int deviceId, Action<DataResponseBase> success, Action<DataResponse<Exception>> ex)
        {
            var restRequest = _restSharpSingletonBase.Factory.Create("api/devices/{deviceId}/tracking", Method.GET);
            restRequest.DateFormat("yyyy-MM-ddTHH:mm");
            restRequest.AddUrlSegment("deviceId", Convert.ToString(deviceId));
            restRequest.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            restRequest.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationIdNa));
            _helper.ExecuteAsync(restRequest, success, ex);
        }

        /// <summary>
        /// Builds the same GET and returns the raw response, so callers read the tracking data from
        /// it themselves.
        /// </summary>
        public async Task<IRestResponse> GetTrackingAsync(string accessToken, int deviceId)
        {
            var restRequest = _restSharpSingletonBase.Factory.Create("api/devices/{deviceId}/tracking", Method.GET);
            restRequest.DateFormat("yyyy-MM-ddTHH:mm");
            restRequest.AddUrlSegment("deviceId", Convert.ToString(deviceId));
            restRequest.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            restRequest.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationIdNa));
            return await _helper.ExecuteTaskAsync(restRequest);
        }

    }
}
