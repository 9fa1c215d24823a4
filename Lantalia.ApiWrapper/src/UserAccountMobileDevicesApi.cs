/*
 * Wraps the user account mobile device endpoints of a REST API: listing a user's devices,
 * registering one, removing one, and updating a device's geo settings and geo location. Each
 * operation comes in two forms that build the same request. The callback form hands the request to
 * the shared helper along with success and error callbacks. The awaitable form returns the raw
 * response from the helper. Every request comes from the injected factory, has the user id (and
 * device id where needed) placed into its path, and carries a bearer token built from the session
 * id plus the configured application id.
 */
namespace Lantalia.ApiWrapper
{
    using System;
    using System.Threading.Tasks;
    using RestSharp.Shim;
    using System.Net;
    using ExternalConfigurations;
    using RenleTec.WebApi.Models.EMEA.UserAccount.Requests;

    public class UserAccountMobileDevicesApi : IUserAccountMobileDevicesApi
    {
        /// <summary>
        /// Source of the request factory used by every method; it is assigned only in the
        /// constructor, so all calls share the one instance passed in.
        /// </summary>
        private RestSharpSingletonBase _restSharpSingletonBase;
        /// <summary>
        /// Runs the built requests, either through callbacks or as a task; this class never sends
        /// anything itself.
        /// </summary>
        private readonly Helper _helper;
		
        /// <summary>
        /// Both collaborators are stored as given with no null check, so a null argument surfaces
        /// only when the first request is built or executed.
        /// </summary>
        public UserAccountMobileDevicesApi(RestSharpSingletonBase restSharpSingletonBase, Helper helper)
        {
            this._restSharpSingletonBase = restSharpSingletonBase;
            this._helper = helper;
        }

        #region GetMobileDevices
		
        /// <summary>
        /// Callback form: the outcome reaches the caller only through success or ex, and the raw
        /// response is wrapped in a DataResponse for the success path.
        /// </summary>
        public void GetMobileDevices(string sessionId, string userId, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex)
        {
            // The {userId} placeholder in the resource path must match the name used in
            // AddUrlSegment below, or the placeholder is left unreplaced.
            var req = this._restSharpSingletonBase.Factory.Create("emea/api/v1/userAccount/{userId}/mobileDevices", Method.GET);
            req.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            // Convert.ToString on a string returns the same reference, so a null userId stays null
            // here.
            req.AddUrlSegment("userId", Convert.ToString(userId));
            // The token is sent as "bearer " followed by the session id, so sessionId "abc" yields
            // "bearer abc"; a null sessionId concatenates as empty, giving just "bearer ".
            req.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("Authorization", "bearer " + sessionId));
            // The application id is read from the shared configuration singleton on every call, so
            // a change to it affects all later requests.
            req.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));
            this._helper.ExecuteAsync(req, success, ex);
        }

        /// <summary>
        /// Awaitable form of the same GET; it builds an identical request and returns the helper's
        /// response unchanged, leaving status checks to the caller.
        /// </summary>
        public async Task<IRestResponse> GetMobileDevicesAsync(string sessionId, string userId)
        {
            var req = this._restSharpSingletonBase.Factory.Create("emea/api/v1/userAccount/{userId}/mobileDevices", Method.GET);
            req.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            req.AddUrlSegment("userId", Convert.ToString(userId));
            req.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("Authorization", "bearer " + sessionId));
            req.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));
            return await this._helper.ExecuteTaskAsync(req);
        }
		
        #endregion
		
        #region PutMobileDevices
		
        /// <summary>
        /// Registers a device by sending the request object as the PUT body; success receives a
        /// DataResponseBase rather than the raw response.
        /// </summary>
        public void PutMobileDevices(string sessionId, string userId, RegisterMobileDeviceRequest request, Action<DataResponseBase> success, Action<DataResponse<Exception>> ex)
        {
            var req = this._restSharpSingletonBase.Factory.Create("emea/api/v1/userAccount/{userId}/mobileDevices", Method.PUT);
            req.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            req.AddUrlSegment("userId", Convert.ToString(userId));
            // Adds the request's string form as a parameter named "request" in addition to the
            // serialized body added further down.
            req.AddParameter("request", Convert.ToString(request));
            req.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("Authorization", "bearer " + sessionId));
            req.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));
            // The body is serialized from the request object, using the date format set on this
            // request.
            req.AddBody(request);
            this._helper.ExecuteAsync(req, success, ex);
        }

        /// <summary>
        /// Same PUT as the callback form, but the response is returned to the caller instead of
        /// going to callbacks.
        /// </summary>
        public async Task<IRestResponse> PutMobileDevicesAsync(string sessionId, string userId, RegisterMobileDeviceRequest request)
        {
            var req = this._restSharpSingletonBase.Factory.Create("emea/api/v1/userAccount/{userId}/mobileDevices", Method.PUT);
            req.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            req.AddUrlSegment("userId", Convert.ToString(userId));
            req.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("Authorization", "bearer " + sessionId));
            req.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));
            req.AddBody(request);
            return await this._helper.ExecuteTaskAsync(req);
        }
		
        #endregion
		
        #region DeleteMobileDevices
		
        /// <summary>
        /// Removes one device, identified by uniqueDeviceId, from the given user's list.
        /// </summary>
        public void DeleteMobileDevices(string sessionId, string userId, string uniqueDeviceId, Action<DataResponseBase> success, Action<DataResponse<Exception>> ex)
        {
            // Here the device id placeholder sits in the query string rather than the path, so
            // AddUrlSegment fills it in by name just like the path placeholder.
            var req = this._restSharpSingletonBase.Factory.Create("emea/api/v1/userAccount/{userId}/mobileDevices?uniqueDeviceId={uniqueDeviceId}", Method.DELETE);
            req.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");            
            req.AddUrlSegment("userId", Convert.ToString(userId));
            // Both placeholders must be filled; with uniqueDeviceId "d1" and userId "u1" the
            // resource becomes emea/api/v1/userAccount/u1/mobileDevices?uniqueDeviceId=d1.
            req.AddUrlSegment("uniqueDeviceId", Convert.ToString(uniqueDeviceId));
            req.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("Authorization", "bearer " + sessionId));
            req.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));
            this._helper.ExecuteAsync(req, success, ex);
        }

        /// <summary>
        /// Awaitable form of the delete; it builds the same URL from the two ids and returns the
        /// raw response.
        /// </summary>
        public async Task<IRestResponse> DeleteMobileDevicesAsync(string sessionId, string userId, string uniqueDeviceId)
        {
            var req = this._restSharpSingletonBase.Factory.Create("emea/api/v1/userAccount/{userId}/mobileDevices?uniqueDeviceId={uniqueDeviceId}", Method.DELETE);
            req.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            req.AddUrlSegment("userId", Convert.ToString(userId));
            req.AddUrlSegment("uniqueDeviceId", Convert.ToString(uniqueDeviceId));
            req.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("Authorization", "bearer " + sessionId));
            req.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));
            return await this._helper.ExecuteTaskAsync(req);
        }
		
        #endregion
		
        #region PutGeoSettings

        /// <summary>
        /// Updates geo settings for a single device, addressed by both user id and device id in the
        /// path.
        /// </summary>
        public void PutGeoSettings(string sessionId, string userId, string uniqueDeviceId, MobileDeviceGeoSettingsRequest request, Action<DataResponseBase> success, Action<DataResponse<Exception>> ex)
        {
            // The device id forms its own path segment before /geoSettings, unlike the delete
            // call, which passes it as a query value.
            var req = this._restSharpSingletonBase.Factory.Create("emea/api/v1/userAccount/{userId}/mobileDevices/{uniqueDeviceId}/geoSettings", Method.PUT);
            req.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            req.AddUrlSegment("userId", Convert.ToString(userId));
            req.AddUrlSegment("uniqueDeviceId", Convert.ToString(uniqueDeviceId));
            req.AddParameter("request", Convert.ToString(request));
            req.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("Authorization", "bearer " + sessionId));
            req.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));
            req.AddBody(request);
            this._helper.ExecuteAsync(req, success, ex);
        }

        /// <summary>
        /// Awaitable geo settings update; the settings object travels only as the serialized body.
        /// </summary>
        public async Task<IRestResponse> PutGeoSettingsAsync(string sessionId, string userId, string uniqueDeviceId, MobileDeviceGeoSettingsRequest request)
        {
            var req = this._restSharpSingletonBase.Factory.Create("emea/api/v1/userAccount/{userId}/mobileDevices/{uniqueDeviceId}/geoSettings", Method.PUT);
            req.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            req.AddUrlSegment("userId", Convert.ToString(userId));
            req.AddUrlSegment("uniqueDeviceId", Convert.ToString(uniqueDeviceId));
            req.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("Authorization", "bearer " + sessionId));
            req.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));
            req.AddBody(request);
            return await this._helper.ExecuteTaskAsync(req);
        }
		
        #endregion
		
        #region PutGeoLocation

        /// <summary>
        /// Sends a device position update; the route differs from the geo settings call only in its
        /// final segment, /geoLocation.
        /// </summary>
        public void PutGeoLocation(string sessionId, string userId, string uniqueDeviceId, MobileDevicePositionUpdateRequest request, Action<DataResponseBase> success, Action<DataResponse<Exception>> ex)
        {
            var req = this._restSharpSingletonBase.Factory.Create("emea/api/v1/userAccount/{userId}/mobileDevices/{uniqueDeviceId}/geoLocation", Method.PUT);
            req.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            req.AddUrlSegment("userId", Convert.ToString(userId));
            req.AddUrlSegment("uniqueDeviceId", Convert.ToString(uniqueDeviceId));
            req.AddParameter("request", Convert.ToString(request));
            req.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("Authorization", "bearer " + sessionId));
            req.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));
            req.AddBody(request);
            this._helper.ExecuteAsync(req, success, ex);
        }

        /// <summary>
        /// Awaitable position update, built the same way as the callback form apart from the
        /// "request" parameter.
        /// </summary>
        public async Task<IRestResponse> PutGeoLocationAsync(string sessionId, string userId, string uniqueDeviceId, MobileDevicePositionUpdateRequest request)
        {
            var req = this._restSharpSingletonBase.Factory.Create("emea/api/v1/userAccount/{userId}/mobileDevices/{uniqueDeviceId}/geoLocation", Method.PUT);
            req.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            req.AddUrlSegment("userId", Convert.ToString(userId));
            req.AddUrlSegment("uniqueDeviceId", Convert.ToString(uniqueDeviceId));
            req.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("Authorization", "bearer " + sessionId));
            req.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));
            req.AddBody(request);
            // Any exception from the helper propagates out of this awaited call, since nothing
            // here catches it.
            return await this._helper.ExecuteTaskAsync(req);
        }
        #endregion
    }
}
