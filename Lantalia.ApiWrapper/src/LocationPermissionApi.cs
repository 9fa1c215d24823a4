/*
 * Wraps the emea/api/v1/locationPermissions endpoints, which relate a location, a user and a
 * friend. It uses the same callback-or-Task pairing and the same request setup as the location
 * wrapper. Each method concatenates its ids into the query string in a fixed order, sets the date
 * format, adds the bearer Authorization and applicationId headers, and passes the request to the
 * injected Helper. No method here attaches a body, so POST and DELETE carry all their data in the
 * query string. Reads filter by user, by user and friend, or by user and location; creation needs
 * all three ids, while deletion takes either all three or just location and user.
 */
using RestSharp.Shim;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Lantalia.ApiWrapper
{
    /// <summary>
    /// Holds only the two injected collaborators, so every request is built entirely from the
    /// arguments of the call that makes it.
    /// </summary>
    public class LocationPermissionApi : ILocationPermissionApi
    {
        /// <summary>
        /// Supplies the Factory used to create every request below; it is set once, in the
        /// constructor.
        /// </summary>
        private RestSharpSingletonBase _restSharpSingletonBase;
        /// <summary>
        /// Sends the requests: ExecuteAsync for the callback methods and ExecuteTaskAsync for the
        /// awaitable ones.
        /// </summary>
        private readonly Helper _helper;
        public LocationPermissionApi(RestSharpSingletonBase restSharpSingletonBase, Helper helper)
        {
            _restSharpSingletonBase = restSharpSingletonBase;
            _helper = helper;
        }
        #region GET

        /// <summary>
        /// Permissions of one user: userId "42" gives emea/api/v1/locationPermissions?userId=42.
        /// The method returns nothing, and success or ex receives the outcome from ExecuteAsync,
        /// which is not awaited here.
        /// </summary>
        public void GetLocationPermissionsByUserId(string accessToken, 
                                                   string userId, 
                                                   Action<DataResponse<IRestResponse>> success,
                                                   Action<DataResponse<Exception>> ex)
        {
            var request = _restSharpSingletonBase.Factory.Create("emea/api/v1/locationPermissions?userId=" + userId, Method.GET);
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            // Bearer scheme prefix; a null token still yields the header value "bearer ".
            request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            // The applicationId is fetched from the shared configuration each time a request is
            // built.
            request.AddHeader(new KeyValuePair<string, string>("applicationId", ExternalConfigurations.SharedConfig.Instance.ApplicationId));
            _helper.ExecuteAsync(request, success, ex);
        }
        /// <summary>
        /// Awaitable form of the user lookup. The IRestResponse from ExecuteTaskAsync is returned
        /// without being examined, so the caller must check status and content itself.
        /// </summary>
        public async Task<IRestResponse> GetLocationPermissionsByUserIdAsync(string accessToken, string userId)
        {
            var request = _restSharpSingletonBase.Factory.Create("emea/api/v1/locationPermissions?userId=" + userId, Method.GET);
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            request.AddHeader(new KeyValuePair<string, string>("applicationId", ExternalConfigurations.SharedConfig.Instance.ApplicationId));
            return await _helper.ExecuteTaskAsync(request);
        }
        /// <summary>
        /// Narrows the lookup to one friend of the user: userId "42" and friendId "9" give
        /// ?userId=42&amp;friendId=9. A null friendId concatenates as empty, so the request still
        /// carries friendId= with no value instead of falling back to the user-only lookup.
        /// </summary>
        public void GetLocationPermissionsByUserIdAndFriendId(string accessToken, 
                                                              string userId,
                                                              string friendId,
                                                              Action<DataResponse<IRestResponse>> success,
                                                              Action<DataResponse<Exception>> ex)
        {
            var request = _restSharpSingletonBase.Factory.Create("emea/api/v1/locationPermissions?userId=" + userId + "&friendId=" + friendId, Method.GET);
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            request.AddHeader(new KeyValuePair<string, string>("applicationId", ExternalConfigurations.SharedConfig.Instance.ApplicationId));
            _helper.ExecuteAsync(request, success, ex);
        }
        /// <summary>
        /// Task form of the user-and-friend lookup, with the same query string as
        /// GetLocationPermissionsByUserIdAndFriendId.
        /// </summary>
        public async Task<IRestResponse> GetLocationPermissionsByUserIdAndFriendIdAsync(string accessToken, 
                                                                                        string userId, 
                                                                                        string friendId)
        {
            var request = _restSharpSingletonBase.Factory.Create("emea/api/v1/locationPermissions?userId=" + userId + "&friendId=" + friendId, Method.GET);
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            request.AddHeader(new KeyValuePair<string, string>("applicationId", ExternalConfigurations.SharedConfig.Instance.ApplicationId));
            return await _helper.ExecuteTaskAsync(request);
        }
        /// <summary>
        /// Permissions of a user on one location: userId "42" and locationId "7" give
        /// ?userId=42&amp;locationId=7. Here userId comes first, whereas the POST and DELETE
        /// methods put locationId first.
        /// </summary>
        public void GetLocationPermissionsByUserIdAndLocationId(string accessToken, 
                                                                string userId, 
                                                                string locationId, 
                                                                Action<DataResponse<IRestResponse>> success,
                                                                Action<DataResponse<Exception>> ex)
        {
            var request = _restSharpSingletonBase.Factory.Create("emea/api/v1/locationPermissions?userId=" + userId + "&locationId=" + locationId, Method.GET);
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            request.AddHeader(new KeyValuePair<string, string>("applicationId", ExternalConfigurations.SharedConfig.Instance.ApplicationId));
            _helper.ExecuteAsync(request, success, ex);
        }
        /// <summary>
        /// Task form of the user-and-location lookup, returning the response from ExecuteTaskAsync.
        /// </summary>
        public async Task<IRestResponse> GetLocationPermissionsByUserIdAndLocationIdAsync(string accessToken, 
                                                                                          string userId, 
                                                                                          string locationId)
        {
            var request = _restSharpSingletonBase.Factory.Create("emea/api/v1/locationPermissions?userId=" + userId + "&locationId=" + locationId, Method.GET);
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            request.AddHeader(new KeyValuePair<string, string>("applicationId", ExternalConfigurations.SharedConfig.Instance.ApplicationId));
            return await _helper.ExecuteTaskAsync(request);
        }
        #endregion
        #region POST
        /// <summary>
        /// Grants a permission identified by all three ids: locationId "7", userId "42" and
        /// friendId "9" give ?locationId=7&amp;userId=42&amp;friendId=9, and no body is sent. As in
        /// the DELETE methods, the success callback is typed DataResponseBase, while the GET
        /// methods take DataResponse&lt;IRestResponse&gt;.
        /// </summary>
        public void PostLocationPermissions(string accessToken, 
                                            string locationId, 
                                            string userId, 
                                            string friendId,
                                            Action<DataResponseBase> success,
                                            Action<DataResponse<Exception>> ex)
        {
            var request = _restSharpSingletonBase.Factory.Create("emea/api/v1/locationPermissions?locationId=" + locationId + "&userId=" + userId + "&friendId=" + friendId,Method.POST);
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            request.AddHeader(new KeyValuePair<string, string>("applicationId", ExternalConfigurations.SharedConfig.Instance.ApplicationId));
            _helper.ExecuteAsync(request, success, ex);
        }
        /// <summary>
        /// Task form of PostLocationPermissions, building the same three-id query string and
        /// returning the response unchanged.
        /// </summary>
        public async Task<IRestResponse> PostLocationPermissionsAsync(string accessToken, 
                                                               string locationId, 
                                                               string userId, 
                                                               string friendId)
        {
            var request = _restSharpSingletonBase.Factory.Create("emea/api/v1/locationPermissions?locationId=" + locationId + "&userId=" + userId + "&friendId=" + friendId,Method.POST);
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            request.AddHeader(new KeyValuePair<string, string>("applicationId", ExternalConfigurations.SharedConfig.Instance.ApplicationId));
            return await _helper.ExecuteTaskAsync(request);
        }
        #endregion
        #region DELETE
        /// <summary>
        /// Removes the permission matching all three ids. The URL is exactly the one
        /// PostLocationPermissions builds for the same arguments, so the HTTP verb is the only
        /// thing on the client side that separates a grant from a revoke.
        /// </summary>
        public void DeleteLocationPermissionsByLocationIdAndUserIdAndFriendId(string accessToken, 
                                                                              string locationId, 
                                                                              string userId, 
                                                                              string friendId,
                                                                              Action<DataResponseBase> success,
                                                                              Action<DataResponse<Exception>> ex)
        {
            var request = _restSharpSingletonBase.Factory.Create("emea/api/v1/locationPermissions?locationId=" + locationId + "&userId=" + userId + "&friendId=" + friendId,Method.DELETE);
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            request.AddHeader(new KeyValuePair<string, string>("applicationId", ExternalConfigurations.SharedConfig.Instance.ApplicationId));
            _helper.ExecuteAsync(request, success, ex);
        }
        /// <summary>
        /// Task form of the three-id delete, returning the response from ExecuteTaskAsync.
        /// </summary>
        public async Task<IRestResponse> DeleteLocationPermissionsByLocationIdAndUserIdAndFriendIdAsync(string accessToken, 
                                                                                                 string locationId, 
                                                                                                 string userId, 
                                                                                                 string friendId)
        {
            var request = _restSharpSingletonBase.Factory.Create("emea/api/v1/locationPermissions?locationId=" + locationId + "&userId=" + userId + "&friendId=" + friendId,Method.DELETE);
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            request.AddHeader(new KeyValuePair<string, string>("applicationId", ExternalConfigurations.SharedConfig.Instance.ApplicationId));
            return await _helper.ExecuteTaskAsync(request);
        }
        /// <summary>
        /// Two-id delete: the query is ?locationId=7&amp;userId=42 for those values and has no
        /// friendId parameter at all, which is what sets it apart from the three-id delete.
        /// </summary>
        public void DeleteLocationPermissionsByLocationIdAndUserId(string accessToken, 
                                                                   string locationId, 
                                                                   string userId,
                                                                   Action<DataResponseBase> success,
                                                                   Action<DataResponse<Exception>> ex)
        {
            var request = _restSharpSingletonBase.Factory.Create("emea/api/v1/locationPermissions?locationId=" + locationId + "&userId=" + userId, Method.DELETE);
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            request.AddHeader(new KeyValuePair<string, string>("applicationId", ExternalConfigurations.SharedConfig.Instance.ApplicationId));
            _helper.ExecuteAsync(request, success, ex);
        }
        /// <summary>
        /// Task form of the two-id delete, with the same query string and headers as
        /// DeleteLocationPermissionsByLocationIdAndUserId.
        /// </summary>
        public async Task<IRestResponse> DeleteLocationPermissionsByLocationIdAndUserIdAsync(string accessToken, 
                                                                                       string locationId, 
                                                                                       string userId)
        {
            var request = _restSharpSingletonBase.Factory.Create("emea/api/v1/locationPermissions?locationId=" + locationId + "&userId=" + userId, Method.DELETE);
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            request.AddHeader(new KeyValuePair<string, string>("applicationId", ExternalConfigurations.SharedConfig.Instance.ApplicationId));
            return await _helper.ExecuteTaskAsync(request);
        }
        #endregion
    }
}
