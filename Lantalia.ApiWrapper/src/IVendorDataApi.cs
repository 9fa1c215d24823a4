/*
 * Declares reading, writing and deleting a user's vendor data, grouped under a vendorPrefix and
 * optionally a key. Gets and Delete take prefix and key as string arguments; Put carries its data
 * in an UpdateVendorDataRequest. Each call has a callback form and a Task form returning
 * IRestResponse.
 */
using RestSharp.Shim;
using System;
using System.Threading.Tasks;
using RenleTec.WebApi.Models.EMEA.UserAccount.Requests;

namespace Lantalia.ApiWrapper
{
    public interface IVendorDataApi
    {
        void GetVendorDataByUserIdAndVendorPrefix(string accessToken, string userId, string vendorPrefix, Action<DataResponse<IRestResponse>> success = null, Action<DataResponse<Exception>> ex = null);
        Task<IRestResponse> GetVendorDataByUserIdAndVendorPrefixAsync(string accessToken, string userId, string vendorPrefix);
        /// <summary>
        /// Same as above plus a key after vendorPrefix; all four are strings, so the order userId,
        /// vendorPrefix, key must be kept by hand.
        /// </summary>
        void GetVendorDataByUserIdAndVendorPrefixAndKey(string accessToken, string userId, string vendorPrefix, string key, Action<DataResponse<IRestResponse>> success = null, Action<DataResponse<Exception>> ex = null);
        Task<IRestResponse> GetVendorDataByUserIdAndVendorPrefixAndKeyAsync(string accessToken, string userId, string vendorPrefix, string key);
        void PutVendorData(string accessToken, string userId, UpdateVendorDataRequest request, Action<DataResponseBase> success = null, Action<DataResponse<Exception>> ex = null);
        Task<IRestResponse> PutVendorDataAsync(string accessToken, string userId, UpdateVendorDataRequest request);
        void DeleteVendorData(string accessToken, string userId, string vendorPrefix, string key, Action<DataResponseBase> success = null, Action<DataResponse<Exception>> ex = null);
        Task<IRestResponse> DeleteVendorDataAsync(string accessToken, string userId, string vendorPrefix, string key);
    }
}
