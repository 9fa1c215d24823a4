/*
 * Reads and updates a user's notifications under emea/api/v1/userAccount/{userId}/notifications.
 * Each call exists as a callback method that passes the request to the Helper and as an async
 * method that returns the Helper's IRestResponse. The user id is interpolated into the path
 * itself, and the notification is picked by a query value: lastNotificationId when reading,
 * notificationId when updating. Every request carries the bearer token and the applicationId
 * header from SharedConfig.
 */
using ExternalConfigurations;
using RestSharp.Shim;
using System;
using System.Threading.Tasks;
using RenleTec.WebApi.Models.EMEA.UserAccount.Requests;

namespace Lantalia.ApiWrapper
{
    public class UserAccountNotificationsApi : IUserAccountNotificationsApi
    {
        /// <summary>
        /// Supplies the Factory for every request; it is assigned only in the constructor.
        /// </summary>
        private RestSharpSingletonBase _restSharpSingletonBase;
        private readonly Helper _helper;

        public UserAccountNotificationsApi(RestSharpSingletonBase restSharpSingletonBase, Helper helper)
        {
            _restSharpSingletonBase = restSharpSingletonBase;
            _helper = helper;
        }

        public void GetNotifications(string accessToken, string userId, string lastNotificationId, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex)
        {
            // Both values are interpolated, e.g. userId "42" and lastNotificationId "7" give
            // emea/api/v1/userAccount/42/notifications?lastNotificationId=7; a null userId leaves
            // an empty segment, giving userAccount//notifications.
            IRestRequest request = _restSharpSingletonBase.Factory.Create($"emea/api/v1/userAccount/{userId}/notifications?lastNotificationId={lastNotificationId}", Method.GET);
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");

            // header params
            request.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            request.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));


            // Returns at once; the caller learns the outcome only through success or ex.
            _helper.ExecuteAsync(request, success, ex);
        }

        public async Task<IRestResponse> GetNotificationsAsync(string accessToken, string userId, string lastNotificationId)
        {
            IRestRequest request = _restSharpSingletonBase.Factory.Create($"emea/api/v1/userAccount/{userId}/notifications?lastNotificationId={lastNotificationId}", Method.GET);
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");

            // header params
            request.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            request.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));

            return await _helper.ExecuteTaskAsync(request);
        }

        /// <summary>
        /// The parameter named request is the body model, so the built request is held in
        /// requestPath. The model goes out both as a "request" form parameter with its ToString
        /// text and as the body.
        /// </summary>
        public void PutNotifications(string accessToken, string userId, string notificationId, UserNotificationRequest request, Action<DataResponseBase> success, Action<DataResponse<Exception>> ex)
        {
            IRestRequest requestPath = _restSharpSingletonBase.Factory.Create($"emea/api/v1/userAccount/{userId}/notifications?notificationId={notificationId}", Method.PUT);
            requestPath.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");

            // form params
            requestPath.AddParameter("request", Convert.ToString(request));

            // header params
            requestPath.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            requestPath.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));

            // body params
            requestPath.AddBody(request);


            _helper.ExecuteAsync(requestPath, success, ex);
        }

        /// <summary>
        /// Same path and headers as PutNotifications, but sends the model only as the body and
        /// returns the Helper's response.
        /// </summary>
        public async Task<IRestResponse> PutNotificationsAsync(string accessToken, string userId, string notificationId, UserNotificationRequest request)
        {
            IRestRequest requestPath = _restSharpSingletonBase.Factory.Create($"emea/api/v1/userAccount/{userId}/notifications?notificationId={notificationId}", Method.PUT);
            requestPath.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");

            // header params
            requestPath.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            requestPath.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));

            // body params
            requestPath.AddBody(request);

            return await _helper.ExecuteTaskAsync(requestPath);
        }
    }
}
