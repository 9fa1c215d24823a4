/*
 * Declares the panel operations as awaitable calls that each take an access token and return the
 * raw IRestResponse, so checking status codes and parsing bodies are left to the caller. KeyValue
 * request models carry the structured content for the status and service calls.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using RestSharp.Shim;
using Obdalia.Api.Models.PanelInstall.Request;

namespace Obdalia.ApiWrapper
{
    public interface ITcPanelApi
    {
        Task<IRestResponse> GetPanelConfigAsync(string accessToken);

        /// <summary>
        /// Omitted arguments fall back to start index 0, 20 entries, the filter key
        /// home.events.filter.all and locale en.
        /// </summary>
        Task<IRestResponse> GetPanelLogsAsync(string accessToken, int startIndex = 0, int count = 20, string filter = "home.events.filter.all", string locale = "en");

        Task<IRestResponse> GetPanelLogsTypesAsync(string accessToken);

        Task<IRestResponse> GetPanelCommandEventLogAsync(string accessToken);

        Task<IRestResponse> PutPanelStatusAsync(string accessToken, KeyValue requestContent);

        Task<IRestResponse> PutPanelCommandAsync(string accessToken, string command, bool isBusy);

        Task<IRestResponse> GetPanelDevicesAsync(string accessToken);

        Task<IRestResponse> GetTimeZoneAsync(string accessToken);

        Task<IRestResponse> PutTimeZoneAsync(string accessToken, string timeZone);

        Task<IRestResponse> GetPanelCommandStatusAsync(string accessToken, string command, int id);

        Task<IRestResponse> PutPanelExecuteServiceAsync(string accessToken, string service, string serial, List<KeyValue> keyValues);

        /// <summary>
        /// Omitting cached passes true.
        /// </summary>
        Task<IRestResponse> GetServicesAsync(string accessToken, bool cached = true);

        Task<IRestResponse> PostUserNotificationSubscription(string accessToken, string platform, string platformToken, string locale);

        Task<IRestResponse> PostUserNotificationUnsubscribe(string accessToken, List<string> deviceTokens, List<string> deviceNames);
    }
}
