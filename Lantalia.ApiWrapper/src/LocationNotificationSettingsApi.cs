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
    public class LocationNotificationSettingsApi : ILocationNotificationSettingsApi
    {
        /// <summary>
        /// Shared REST client holder. The factory on it builds every request this class sends.
        /// </summary>
        private RestSharpSingletonBase _restSharpSingletonBase;
        /// <summary>
        /// Runs the built requests. The callback methods hand it success and ex; the task methods
        /// await its result.
        /// </summary>
        private readonly Helper _helper;

        /// <summary>
        /// Instantiates a new instance of a LocationNotificationSettingsApi.
        /// </summary>
        /// <param name="restSharpSingletonBase"></param>
        /// <param name="helper"></param>
        public LocationNotificationSettingsApi(RestSharpSingletonBase restSharpSingletonBase, Helper helper)
        {
            // Stored as given without a null check, so a null argument fails at the first call,
            // not here.
            _restSharpSingletonBase = restSharpSingletonBase;
            _helper = helper;
        }

        /// <summary>
        /// Fetch a location's notification settings.
        ///
        /// <para>Operation: getNotificationSettings</para>
        /// </summary>
        /// <param name="accessToken">Users's access token.</param>
        /// <param name="locationId">The location identifier.</param>
        /// <param name="userId">The user identifier.</param>
        /// <param name="success">Success callback.</param>
        /// <param name="ex">Exception callback.</param>
        /// <returns></returns>
        public void GetNotificationSettings(string accessToken, string locationId, string userId, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex)
        {
            // locationId and userId are joined into the path and query with no escaping. Callers
            // must pass values that are already URL-safe; a null id leaves an empty segment.
            var request = _restSharpSingletonBase.Factory.Create("emea/api/v1/location/" + locationId + "/notificationSettings?userId=" + userId, Method.GET);
            // Sets how dates are written when a body is serialized. It is kept the same on every
            // request in this class, though a GET sends no body.
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            // The scheme is written in lower case as "bearer" followed by a space, so accessToken
            // must be the bare token without a prefix.
            request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            // The application id is read from shared configuration on every call, so a change to
            // it affects the next request, not ones already built.
            request.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));

            // Returns at once. The outcome arrives later through success or ex, on whatever thread
            // the helper uses.
            _helper.ExecuteAsync(request, success, ex);
        }

        /// <summary>
        /// Fetch a location's notification settings.
        ///
        /// <para>Operation: getNotificationSettings</para>
        /// </summary>
        /// <param name="accessToken">Users's access token.</param>
        /// <param name="locationId">The location identifier.</param>
        /// <param name="userId">The user identifier.</param>
        /// <returns></returns>
        public async Task<IRestResponse> GetNotificationSettingsAsync(string accessToken, string locationId, string userId)
        {
            // Same path and headers as the callback form, so a route change has to be made in
            // both.
            var request = _restSharpSingletonBase.Factory.Create("emea/api/v1/location/" + locationId + "/notificationSettings?userId=" + userId, Method.GET);
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            request.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));

            // Failures surface through the awaited task, not through callbacks.
            return await _helper.ExecuteTaskAsync(request);
        }

        /// <summary>
        /// Update a location's notification settings.
        ///
        /// <para>Operation: putNotificationSettings</para>
        /// </summary>
        /// <param name="accessToken">Users's access token.</param>
        /// <param name="locationId">The location identifier.</param>
        /// <param name="userId">The user identifier.</param>
        /// <param name="request">The notification settings.</param>
        /// <param name="success">Success callback.</param>
        /// <param name="ex">Exception callback.</param>
        /// <returns></returns>
        public void PutNotificationSettings(string accessToken, string locationId, string userId, LocationNotificationSettingRequest request, Action<DataResponseBase> success, Action<DataResponse<Exception>> ex)
        {
            // Uses the same URL as the GET form; only the method differs, so the server tells read
            // from update by verb.
            var restRequest = _restSharpSingletonBase.Factory.Create("emea/api/v1/location/" + locationId + "/notificationSettings?userId=" + userId, Method.PUT);
            restRequest.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            // Only the callback form adds this extra parameter holding the object's string form.
            // The task form below sends the body alone, so the two forms do not produce the same
            // request.
            restRequest.AddParameter("request", Convert.ToString(request));
            restRequest.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            restRequest.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));

            // Serializes the settings object as the request body, with dates in the format set
            // above.
            restRequest.AddBody(request);

            // The success callback receives a DataResponseBase, not the raw response, unlike the
            // GET callback.
            _helper.ExecuteAsync(restRequest, success, ex);
        }

        /// <summary>
        /// Update a location's notification settings.
        ///
        /// <para>Operation: putNotificationSettings</para>
        /// </summary>
        /// <param name="accessToken">Users's access token.</param>
        /// <param name="locationId">The location identifier.</param>
        /// <param name="userId">The user identifier.</param>
        /// <param name="request">The notification settings.</param>
        /// <returns></returns>
        public async Task<IRestResponse> PutNotificationSettingsAsync(string accessToken, string locationId, string userId, LocationNotificationSettingRequest request)
        {
            // Builds the same request as PutNotificationSettings, except that it adds no string
            // parameter.
            var restRequest = _restSharpSingletonBase.Factory.Create("emea/api/v1/location/" + locationId + "/notificationSettings?userId=" + userId, Method.PUT);
            restRequest.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            restRequest.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            restRequest.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));

            // The body is the only payload; a null request is passed on to the serializer as
            // given.
            restRequest.AddBody(request);

            return await _helper.ExecuteTaskAsync(restRequest);
        }

        /// <summary>
        /// Update a location's notification settings for communication task failures.
        ///
        /// <para>Operation: putCommTaskFailure</para>
        /// </summary>
        /// <param name="accessToken">Users's access token.</param>
        /// <param name="locationId">The location identifier.</param>
        /// <param name="userId">The user identifier.</param>
        /// <param name="request">The notification settings.</param>
        /// <param name="success">Success callback.</param>
        /// <param name="ex">Exception callback.</param>
        /// <returns></returns>
        public void PutCommTaskFailure(string accessToken, string locationId, string userId, LocationNotificationCommTaskSettingRequest request, Action<DataResponseBase> success, Action<DataResponse<Exception>> ex)
        {
            // This sub-route updates only the comm-task-failure part of the settings. The other
            // sub-routes below follow the same "notificationSettings/<part>?userId=" pattern.
            var restRequest = _restSharpSingletonBase.Factory.Create("emea/api/v1/location/" + locationId + "/notificationSettings/commTaskFailure?userId=" + userId, Method.PUT);
            restRequest.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            // Extra string-form parameter, present only in the callback forms.
            restRequest.AddParameter("request", Convert.ToString(request));
            restRequest.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            restRequest.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));

            // Body carries the LocationNotificationCommTaskSettingRequest; its serialized field
            // names define the payload.
            restRequest.AddBody(request);

            _helper.ExecuteAsync(restRequest, success, ex);
        }

        /// <summary>
        /// Update a location's notification settings for communication task failures.
        ///
        /// <para>Operation: putCommTaskFailure</para>
        /// </summary>
        /// <param name="accessToken">Users's access token.</param>
        /// <param name="locationId">The location identifier.</param>
        /// <param name="userId">The user identifier.</param>
        /// <param name="request">The notification settings.</param>
        /// <returns></returns>
        public async Task<IRestResponse> PutCommTaskFailureAsync(string accessToken, string locationId, string userId, LocationNotificationCommTaskSettingRequest request)
        {
            // The same route as PutCommTaskFailure; keep the two in step.
            var restRequest = _restSharpSingletonBase.Factory.Create("emea/api/v1/location/" + locationId + "/notificationSettings/commTaskFailure?userId=" + userId, Method.PUT);
            restRequest.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            restRequest.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            restRequest.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));

            restRequest.AddBody(request);

            return await _helper.ExecuteTaskAsync(restRequest);
        }

        /// <summary>
        /// Update a location's notification settings for emails.
        ///
        /// <para>Operation: putEmails</para>
        /// </summary>
        /// <param name="accessToken">Users's access token.</param>
        /// <param name="locationId">The location identifier.</param>
        /// <param name="userId">The user identifier.</param>
        /// <param name="request">The notification settings.</param>
        /// <param name="success">Success callback.</param>
        /// <param name="ex">Exception callback.</param>
        /// <returns></returns>
        public void PutEmails(string accessToken, string locationId, string userId, LocationNotificationEmailsSettingRequest request, Action<DataResponseBase> success, Action<DataResponse<Exception>> ex)
        {
            // Sub-route for the email part of the notification settings, with userId passed in the
            // query unescaped.
            var restRequest = _restSharpSingletonBase.Factory.Create("emea/api/v1/location/" + locationId + "/notificationSettings/emails?userId=" + userId, Method.PUT);
            restRequest.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            // Present only in the callback form, as with the other PUTs.
            restRequest.AddParameter("request", Convert.ToString(request));
            restRequest.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            restRequest.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));

            restRequest.AddBody(request);

            _helper.ExecuteAsync(restRequest, success, ex);
        }

        /// <summary>
        /// Update a location's notification settings for emails.
        ///
        /// <para>Operation: putEmails</para>
        /// </summary>
        /// <param name="accessToken">Users's access token.</param>
        /// <param name="locationId">The location identifier.</param>
        /// <param name="userId">The user identifier.</param>
        /// <param name="request">The notification settings.</param>
        /// <returns></returns>
        public async Task<IRestResponse> PutEmailsAsync(string accessToken, string locationId, string userId, LocationNotificationEmailsSettingRequest request)
        {
            // The same route as PutEmails, without the string parameter.
            var restRequest = _restSharpSingletonBase.Factory.Create("emea/api/v1/location/" + locationId + "/notificationSettings/emails?userId=" + userId, Method.PUT);
            restRequest.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            restRequest.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            restRequest.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));

            restRequest.AddBody(request);

            return await _helper.ExecuteTaskAsync(restRequest);
        }

        /// <summary>
        /// Update a location's notification settings for gateway generic failures.
        ///
        /// <para>Operation: putGatewayLost</para>
        /// </summary>
        /// <param name="accessToken">Users's access token.</param>
        /// <param name="locationId">The location identifier.</param>
        /// <param name="userId">The user identifier.</param>
        /// <param name="request">The notification settings.</param>
        /// <param name="success">Success callback.</param>
        /// <param name="ex">Exception callback.</param>
        /// <returns></returns>
        public void PutGatewayLost(string accessToken, string locationId, string userId, LocationNotificationGatewayLostSettingRequest request, Action<DataResponseBase> success, Action<DataResponse<Exception>> ex)
        {
            // Sub-route "gatewayLost". The path segment and the request type name must stay in
            // step.
            var restRequest = _restSharpSingletonBase.Factory.Create("emea/api/v1/location/" + locationId + "/notificationSettings/gatewayLost?userId=" + userId, Method.PUT);
            restRequest.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            // Present only in the callback form.
            restRequest.AddParameter("request", Convert.ToString(request));
            restRequest.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            restRequest.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));

            restRequest.AddBody(request);

            _helper.ExecuteAsync(restRequest, success, ex);
        }

        /// <summary>
        /// Update a location's notification settings for gateway generic failures.
        ///
        /// <para>Operation: putGatewayLost</para>
        /// </summary>
        /// <param name="accessToken">Users's access token.</param>
        /// <param name="locationId">The location identifier.</param>
        /// <param name="userId">The user identifier.</param>
        /// <param name="request">The notification settings.</param>
        /// <returns></returns>
        public async Task<IRestResponse> PutGatewayLostAsync(string accessToken, string locationId, string userId, LocationNotificationGatewayLostSettingRequest request)
        {
            // Mirrors PutGatewayLost without the string parameter.
            var restRequest = _restSharpSingletonBase.Factory.Create("emea/api/v1/location/" + locationId + "/notificationSettings/gatewayLost?userId=" + userId, Method.PUT);
            restRequest.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            restRequest.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            restRequest.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));

            restRequest.AddBody(request);

            return await _helper.ExecuteTaskAsync(restRequest);
        }

        /// <summary>
        /// Update a location's notification settings for system generic failures.
        ///
        /// <para>Operation: putSystemLost</para>
        /// </summary>
        /// <param name="accessToken">Users's access token.</param>
        /// <param name="locationId">The location identifier.</param>
        /// <param name="userId">The user identifier.</param>
        /// <param name="request">The notification settings.</param>
        /// <param name="success">Success callback.</param>
        /// <param name="ex">Exception callback.</param>
        /// <returns></returns>
        public void PutSystemLost(string accessToken, string locationId, string userId, LocationNotificationSystemLostSettingRequest request, Action<DataResponseBase> success, Action<DataResponse<Exception>> ex)
        {
            // Sub-route "systemLost", built the same way as the other PUT sub-routes.
            var restRequest = _restSharpSingletonBase.Factory.Create("emea/api/v1/location/" + locationId + "/notificationSettings/systemLost?userId=" + userId, Method.PUT);
            restRequest.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            // Present only in the callback form.
            restRequest.AddParameter("request", Convert.ToString(request));
            restRequest.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            restRequest.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));

            restRequest.AddBody(request);

            _helper.ExecuteAsync(restRequest, success, ex);
        }

        /// <summary>
        /// Update a location's notification settings for system generic failures.
        ///
        /// <para>Operation: putSystemLost</para>
        /// </summary>
        /// <param name="accessToken">Users's access token.</param>
        /// <param name="locationId">The location identifier.</param>
        /// <param name="userId">The user identifier.</param>
        /// <param name="request">The notification settings.</param>
        /// <returns></returns>
        public async Task<IRestResponse> PutSystemLostAsync(string accessToken, string locationId, string userId, LocationNotificationSystemLostSettingRequest request)
        {
            // Mirrors PutSystemLost without the string parameter.
            var restRequest = _restSharpSingletonBase.Factory.Create("emea/api/v1/location/" + locationId + "/notificationSettings/systemLost?userId=" + userId, Method.PUT);
            restRequest.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            restRequest.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            restRequest.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));

            restRequest.AddBody(request);

            return await _helper.ExecuteTaskAsync(restRequest);
        }

        /// <summary>
        /// Update a location's notification settings for thermostat alerts.
        ///
        /// <para>Operation: putThermostatAlerts</para>
        /// </summary>
        /// <param name="accessToken">Users's access token.</param>
        /// <param name="locationId">The location identifier.</param>
        /// <param name="userId">The user identifier.</param>
        /// <param name="request">The notification settings.</param>
        /// <param name="success">Success callback.</param>
        /// <param name="ex">Exception callback.</param>
        /// <returns></returns>
        public void PutThermostatAlerts(string accessToken, string locationId, string userId, LocationNotificationThermostatAlertsSettingRequest request, Action<DataResponseBase> success, Action<DataResponse<Exception>> ex)
        {
            // Sub-route "thermostatAlerts", the last of the per-part updates.
            var restRequest = _restSharpSingletonBase.Factory.Create("emea/api/v1/location/" + locationId + "/notificationSettings/thermostatAlerts?userId=" + userId, Method.PUT);
            restRequest.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            // Present only in the callback form.
            restRequest.AddParameter("request", Convert.ToString(request));
            restRequest.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            restRequest.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));

            restRequest.AddBody(request);

            _helper.ExecuteAsync(restRequest, success, ex);
        }

        /// <summary>
        /// Update a location's notification settings for thermostat alerts.
        ///
        /// <para>Operation: putThermostatAlerts</para>
        /// </summary>
        /// <param name="accessToken">Users's access token.</param>
        /// <param name="locationId">The location identifier.</param>
        /// <param name="userId">The user identifier.</param>
        /// <param name="request">The notification settings.</param>
        /// <returns></returns>
        public async Task<IRestResponse> PutThermostatAlertsAsync(string accessToken, string locationId, string userId, LocationNotificationThermostatAlertsSettingRequest request)
        {
            // Mirrors PutThermostatAlerts without the string parameter.
            var restRequest = _restSharpSingletonBase.Factory.Create("emea/api/v1/location/" + locationId + "/notificationSettings/thermostatAlerts?userId=" + userId, Method.PUT);
            restRequest.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            restRequest.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            restRequest.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));

            restRequest.AddBody(request);

            return await _helper.ExecuteTaskAsync(restRequest);
        }
    }
}
