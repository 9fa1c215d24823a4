/*
 * Declares lookups, grants and removals of location permissions between a user and a friend. Gets
 * are keyed by user id alone, or with a friend id or a location id; Post and the two Deletes take
 * location id first. Each operation has a callback form and a Task form returning IRestResponse.
 */
using RestSharp.Shim;
using System;
using System.Threading.Tasks;

namespace Lantalia.ApiWrapper
{
    public interface ILocationPermissionApi
    {
        void GetLocationPermissionsByUserId(string accessToken, string userId, Action<DataResponse<IRestResponse>> success = null, Action<DataResponse<Exception>> ex = null);
        Task<IRestResponse> GetLocationPermissionsByUserIdAsync(string accessToken, string userId);
        void GetLocationPermissionsByUserIdAndFriendId(string accessToken, string userId, string friendId, Action<DataResponse<IRestResponse>> success = null, Action<DataResponse<Exception>> ex = null);
        Task<IRestResponse> GetLocationPermissionsByUserIdAndFriendIdAsync(string accessToken, string userId, string friendId);
        void GetLocationPermissionsByUserIdAndLocationId(string accessToken, string userId, string locationId, Action<DataResponse<IRestResponse>> success = null, Action<DataResponse<Exception>> ex = null);
        Task<IRestResponse> GetLocationPermissionsByUserIdAndLocationIdAsync(string accessToken, string userId, string locationId);
        /// <summary>
        /// Argument order switches here to locationId, userId, friendId, whereas the Gets start
        /// with userId; all are strings, so a swap still compiles.
        /// </summary>
        void PostLocationPermissions(string accessToken, string locationId, string userId, string friendId, Action<DataResponseBase> success = null, Action<DataResponse<Exception>> ex = null);
        Task<IRestResponse> PostLocationPermissionsAsync(string accessToken, string locationId, string userId, string friendId);
        void DeleteLocationPermissionsByLocationIdAndUserIdAndFriendId(string accessToken, string locationId, string userId, string friendId, Action<DataResponseBase> success = null, Action<DataResponse<Exception>> ex = null);
        Task<IRestResponse> DeleteLocationPermissionsByLocationIdAndUserIdAndFriendIdAsync(string accessToken, string locationId, string userId, string friendId);
        /// <summary>
        /// This Delete omits friendId, unlike the one above, and like Post reports success through
        /// DataResponseBase rather than DataResponse&lt;IRestResponse&gt;.
        /// </summary>
        void DeleteLocationPermissionsByLocationIdAndUserId(string accessToken, string locationId, string userId, Action<DataResponseBase> success = null, Action<DataResponse<Exception>> ex = null);
        Task<IRestResponse> DeleteLocationPermissionsByLocationIdAndUserIdAsync(string accessToken, string locationId, string userId);
    }
}
