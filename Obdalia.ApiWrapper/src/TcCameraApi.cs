/*
 * Builds and sends the security API's camera requests. It lists devices and reads one camera's
 * pictures by set, name and date range, or its latest set. It also triggers a new picture set and
 * reads the status of a triggered set by id. Each method builds a request through the shared
 * factory, sets the same four headers with the session token and hands it to TcApiHelper. The
 * helper sends it to the configured security endpoint and returns the raw response unread.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using RestSharp.Shim;
using ExternalConfigurations;
using Obdalia.Api.Models.PanelInstall.Request;

namespace Obdalia.ApiWrapper
{
    /// <summary>
    /// Camera calls: the camera devices, their picture sets, and the command that takes a new set.
    /// </summary>
    public class TcCameraApi
    {
        /// <summary>
        /// Requests are built with its Factory, while TcApiHelper sends them through the same
        /// object's ClientFactory.
        /// </summary>
        private RestSharpOAuthSingletonBase _restSharpOAuthSingletonBase;
        /// <summary>
        /// Sends every request to the domain from SharedConfig.Instance.TcAuthEndPoint.
        /// </summary>
        private TcApiHelper _helper;

        public TcCameraApi(RestSharpOAuthSingletonBase restSharpOAuthSingletonBase, TcApiHelper helper)
        {
            _restSharpOAuthSingletonBase = restSharpOAuthSingletonBase;
            _helper = helper;
        }

        /// <summary>
        /// GET domoweb/devices; the caller reads the status and body of the returned response.
        /// </summary>
        public async Task<IRestResponse> GetCameraDevicesAsync(string accessToken)
        {
            var devicesRequest = _restSharpOAuthSingletonBase.Factory.Create("domoweb/devices", Method.GET);
            devicesRequest.AddHeader(new KeyValuePair<string, string>("Accept", "application/json"));
            devicesRequest.AddHeader(new KeyValuePair<string, string>("Content-Type", "application/json"));
            // The Host header comes from TcApiHost, a setting separate from the TcAuthEndPoint
            // domain the helper sends to.
            devicesRequest.AddHeader(new KeyValuePair<string, string>("Host", SharedConfig.Instance.TcApiHost));
            // The session token travels in x-session-token, not in an Authorization header.
            devicesRequest.AddHeader(new KeyValuePair<string, string>("x-session-token", accessToken));

            return await _helper.ExecuteTaskAsync(devicesRequest);
        }

        public async Task<IRestResponse> GetPicturesAsync(string accessToken, string deviceId, string setId, string name, string dateFrom, string dateTo)
        {
            // Arguments are formatted into the path and query exactly as passed. For example,
            // deviceId "12", setId "3", name "cam", dateFrom "a" and dateTo "b" give
            // "domoweb/cameras/12/pictures?setId=3&name=cam&dateFrom=a&dateTo=b", so callers must
            // pass values already in URL form.
            var picturesRequest = _restSharpOAuthSingletonBase.Factory.Create(string.Format("domoweb/cameras/{0}/pictures?setId={1}&name={2}&dateFrom={3}&dateTo={4}", deviceId, setId, name, dateFrom, dateTo), Method.GET);
            picturesRequest.AddHeader(new KeyValuePair<string, string>("Accept", "application/json"));
            picturesRequest.AddHeader(new KeyValuePair<string, string>("Content-Type", "application/json"));
            picturesRequest.AddHeader(new KeyValuePair<string, string>("Host", SharedConfig.Instance.TcApiHost));
            picturesRequest.AddHeader(new KeyValuePair<string, string>("x-session-token", accessToken));

            return await _helper.ExecuteTaskAsync(picturesRequest);
        }

        public async Task<IRestResponse> GetLatestSetAsync(string accessToken, string deviceId, string name)
        {
            // Same camera path as the picture read, with latestSet in place of the set and date
            // filters; only name narrows it.
            var latestSetRequest = _restSharpOAuthSingletonBase.Factory.Create(string.Format("domoweb/cameras/{0}/pictures/latestSet?name={1}", deviceId, name), Method.GET);
            latestSetRequest.AddHeader(new KeyValuePair<string, string>("Accept", "application/json"));
            latestSetRequest.AddHeader(new KeyValuePair<string, string>("Content-Type", "application/json"));
            latestSetRequest.AddHeader(new KeyValuePair<string, string>("Host", SharedConfig.Instance.TcApiHost));
            latestSetRequest.AddHeader(new KeyValuePair<string, string>("x-session-token", accessToken));

            return await _helper.ExecuteTaskAsync(latestSetRequest);
        }

        public async Task<IRestResponse> TriggerPictureSetAsync(string accessToken, KeyValue keyValue, bool isBusy)
        {
            // bool.ToString gives "True" or "False", and ToLower turns it into "true" or "false".
            // For example, isBusy false gives "domoweb/panel/commands/pictureSet?isBusy=false".
            var triggerRequest = _restSharpOAuthSingletonBase.Factory.Create("domoweb/panel/commands/pictureSet?isBusy=" + isBusy.ToString().ToLower(), Method.PUT);
            triggerRequest.AddHeader(new KeyValuePair<string, string>("Accept", "application/json"));
            triggerRequest.AddHeader(new KeyValuePair<string, string>("Content-Type", "application/json"));
            triggerRequest.AddHeader(new KeyValuePair<string, string>("Host", SharedConfig.Instance.TcApiHost));
            triggerRequest.AddHeader(new KeyValuePair<string, string>("x-session-token", accessToken));
            // The KeyValue becomes the PUT body; this is the only request in the class with a
            // body.
            triggerRequest.AddBody(keyValue);

            return await _helper.ExecuteTaskAsync(triggerRequest);
        }

        public async Task<IRestResponse> TriggerPictureStatusAsync(string accessToken, string id)
        {
            // Unlike the trigger, isBusy is fixed to true here, and id fills the path of the
            // picture set whose status is read.
            var triggerStatusRequest = _restSharpOAuthSingletonBase.Factory.Create(string.Format("domoweb/panel/commands/pictureSet/{0}/status?isBusy=true", id), Method.GET);
            triggerStatusRequest.AddHeader(new KeyValuePair<string, string>("Accept", "application/json"));
            triggerStatusRequest.AddHeader(new KeyValuePair<string, string>("Content-Type", "application/json"));
            triggerStatusRequest.AddHeader(new KeyValuePair<string, string>("Host", SharedConfig.Instance.TcApiHost));
            triggerStatusRequest.AddHeader(new KeyValuePair<string, string>("x-session-token", accessToken));

            return await _helper.ExecuteTaskAsync(triggerStatusRequest);
        }
    }
}
