/*
 * Declares listing a user's notifications and updating one notification by notificationId with a
 * UserNotificationRequest, each as a callback method and a Task method returning IRestResponse.
 */
using RestSharp.Shim;
using System;
using System.Threading.Tasks;
using RenleTec.WebApi.Models.EMEA.UserAccount.Requests;

namespace Lantalia.ApiWrapper
{
    public interface IUserAccountNotificationsApi
    {
        /// <summary>
        /// lastNotificationId is optional and defaults to null in both forms, so callers can omit
        /// it and still pass callbacks by name.
        /// </summary>
        void GetNotifications(string accessToken, string userId, string lastNotificationId = null, Action<DataResponse<IRestResponse>> success = null, Action<DataResponse<Exception>> ex = null);
        Task<IRestResponse> GetNotificationsAsync(string accessToken, string userId, string lastNotificationId = null);
        void PutNotifications(string accessToken, string userId, string notificationId, UserNotificationRequest request, Action<DataResponseBase> success = null, Action<DataResponse<Exception>> ex = null);
        Task<IRestResponse> PutNotificationsAsync(string accessToken, string userId, string notificationId, UserNotificationRequest request);
    }
}
