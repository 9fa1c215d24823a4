/*
 * Fetches the list of time zones with one authenticated GET, built on the shared request factory
 * with the JSON headers, the configured host and the session token, and returns the helper's
 * response without parsing it.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using RestSharp.Shim;
using ExternalConfigurations;

namespace Obdalia.ApiWrapper
{
    /// <summary>
    /// The time zones a panel can be set to.
    /// </summary>
    public class TcTimeZoneApi : ITcTimeZoneApi
    {
        private RestSharpOAuthSingletonBase _restSharpOAuthSingletonBase;
        private TcApiHelper _helper;

        public TcTimeZoneApi(RestSharpOAuthSingletonBase restSharpOAuthSingletonBase, TcApiHelper helper)
        {
            _restSharpOAuthSingletonBase = restSharpOAuthSingletonBase;
            _helper = helper;
        }

        /// <summary>
        /// It takes no parameters beyond the token, so every call sends the same request; nothing
        /// is cached here.
        /// </summary>
        public async Task<IRestResponse> GetTimeZonesAsync(string accessToken)
        {
            var timeZonesRequest = _restSharpOAuthSingletonBase.Factory.Create("domoweb/timezones", Method.GET);
            timeZonesRequest.AddHeader(new KeyValuePair<string, string>("Accept", "application/json"));
            timeZonesRequest.AddHeader(new KeyValuePair<string, string>("Content-Type", "application/json"));
            timeZonesRequest.AddHeader(new KeyValuePair<string, string>("Host", SharedConfig.Instance.TcApiHost));
            timeZonesRequest.AddHeader(new KeyValuePair<string, string>("x-session-token", accessToken));

            return await _helper.ExecuteTaskAsync(timeZonesRequest);
        }
    }
}
