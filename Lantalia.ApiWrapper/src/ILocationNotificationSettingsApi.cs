/*
 * Declares reading and writing a user's notification settings for one location: one Get, one Put
 * taking LocationNotificationSettingRequest, and five Puts that each take their own narrower
 * request type. Every call is addressed by both locationId and userId and comes as a callback
 * method plus a Task method returning IRestResponse.
 */
using RestSharp.Shim;
using System;
using System.Threading.Tasks;
using RenleTec.WebApi.Models.EMEA.Location.Requests;

namespace Lantalia.ApiWrapper
{
    public interface ILocationNotificationSettingsApi
    {
        /// <summary>
        /// The Get success callback receives DataResponse&lt;IRestResponse&gt;, while every Put
        /// below reports through DataResponseBase.
        /// </summary>
        void GetNotificationSettings(string accessToken, string locationId, string userId, Action<DataResponse<IRestResponse>> success = null, Action<DataResponse<Exception>> ex = null);
        Task<IRestResponse> GetNotificationSettingsAsync(string accessToken, string locationId, string userId);
        /// <summary>
        /// locationId precedes userId in every call here; both are strings, so swapped arguments
        /// still compile.
        /// </summary>
        void PutNotificationSettings(string accessToken, string locationId, string userId, LocationNotificationSettingRequest request, Action<DataResponseBase> success = null, Action<DataResponse<Exception>> ex = null);
        Task<IRestResponse> PutNotificationSettingsAsync(string accessToken, string locationId, string userId, LocationNotificationSettingRequest request);
        /// <summary>
        /// This and the four Puts after it differ from PutNotificationSettings only in name and
        /// request type, and each has a matching Async form returning IRestResponse.
        /// </summary>
        void PutCommTaskFailure(string accessToken, string locationId, string userId, LocationNotificationCommTaskSettingRequest request, Action<DataResponseBase> success = null, Action<DataResponse<Exception>> ex = null);
        Task<IRestResponse> PutCommTaskFailureAsync(string accessToken, string locationId, string userId, LocationNotificationCommTaskSettingRequest request);
        void PutEmails(string accessToken, string locationId, string userId, LocationNotificationEmailsSettingRequest request, Action<DataResponseBase> success = null, Action<DataResponse<Exception>> ex = null);
        Task<IRestResponse> PutEmailsAsync(string accessToken, string locationId, string userId, LocationNotificationEmailsSettingRequest request);
        void PutGatewayLost(string accessToken, string locationId, string userId, LocationNotificationGatewayLostSettingRequest request, Action<DataResponseBase> success = null, Action<DataResponse<Exception>> ex = null);
        Task<IRestResponse> PutGatewayLostAsync(string accessToken, string locationId, string userId, LocationNotificationGatewayLostSettingRequest request);
        void PutSystemLost(string accessToken, string locationId, string userId, LocationNotificationSystemLostSettingRequest request, Action<DataResponseBase> success = null, Action<DataResponse<Exception>> ex = null);
        Task<IRestResponse> PutSystemLostAsync(string accessToken, string locationId, string userId, LocationNotificationSystemLostSettingRequest request);
        void PutThermostatAlerts(string accessToken, string locationId, string userId, LocationNotificationThermostatAlertsSettingRequest request, Action<DataResponseBase> success = null, Action<DataResponse<Exception>> ex = null);
        Task<IRestResponse> PutThermostatAlertsAsync(string accessToken, string locationId, string userId, LocationNotificationThermostatAlertsSettingRequest request);
    }
}
