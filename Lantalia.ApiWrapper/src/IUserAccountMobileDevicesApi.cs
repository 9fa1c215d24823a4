/*
 * Declares the mobile-device operations for a user account, each offered as a callback method and
 * as a Task method returning the raw IRestResponse. Listing, registering and deleting work on the
 * user's devices, while geo settings and position updates target one device named by
 * uniqueDeviceId.
 */
using System;
using System.Threading.Tasks;
using RestSharp.Shim;
using RenleTec.WebApi.Models.EMEA.UserAccount.Requests;

namespace Lantalia.ApiWrapper
{
    public interface IUserAccountMobileDevicesApi
    {
        /// <summary>
        /// Success receives the response in a DataResponse, whereas the Put and Delete callbacks
        /// take DataResponseBase.
        /// </summary>
        void GetMobileDevices(string sessionId, string userId, Action<DataResponse<IRestResponse>> success, Action <DataResponse<Exception>>ex);

        Task<IRestResponse> GetMobileDevicesAsync(string sessionId, string userId);

        /// <summary>
        /// Registering a device is declared as a Put on the user's devices; this interface has no
        /// Post variant.
        /// </summary>
        void PutMobileDevices(string sessionId, string userId, RegisterMobileDeviceRequest request,  Action<DataResponseBase> success, Action<DataResponse<Exception>>ex);

        Task<IRestResponse> PutMobileDevicesAsync(string sessionId, string userId, RegisterMobileDeviceRequest request);

        void DeleteMobileDevices(string sessionId, string userId, string uniqueDeviceId, Action<DataResponseBase> success, Action <DataResponse<Exception>>ex);

        Task<IRestResponse> DeleteMobileDevicesAsync(string sessionId, string userId, string uniqueDeviceId);

        void PutGeoSettings(string sessionId, string userId, string uniqueDeviceId, MobileDeviceGeoSettingsRequest request, Action<DataResponseBase> success, Action<DataResponse<Exception>> ex);

        Task<IRestResponse> PutGeoSettingsAsync(string sessionId, string userId, string uniqueDeviceId, MobileDeviceGeoSettingsRequest request);
        
        /// <summary>
        /// Shares its user and device keys with PutGeoSettings but takes a position update as its
        /// request type.
        /// </summary>
        void PutGeoLocation(string sessionId, string userId, string uniqueDeviceId, MobileDevicePositionUpdateRequest request, Action<DataResponseBase> success, Action<DataResponse<Exception>> ex);

        Task<IRestResponse> PutGeoLocationAsync(string sessionId, string userId, string uniqueDeviceId, MobileDevicePositionUpdateRequest request);
    }
}
