/*
 * Declares create, read, update and delete calls for locations, each as a void callback method
 * paired with a Task method returning the raw IRestResponse. Reads and creation are addressed by
 * user id or location id; update and delete take a location id.
 */
using RestSharp.Shim;
using System;
using System.Threading.Tasks;
using RenleTec.WebApi.Models.EMEA.Location.Requests;

namespace Lantalia.ApiWrapper
{
    public interface ILocationApi
    {
        void GetLocationByUserId(string accessToken, string userId, Action<DataResponse<IRestResponse>> success = null, Action<DataResponse<Exception>> ex = null);
        Task<IRestResponse> GetLocationByUserIdAsync(string accessToken, string userId);
        void GetLocationByLocationId(string accessToken, string locationId, Action<DataResponse<IRestResponse>> success = null, Action<DataResponse<Exception>> ex = null);
        Task<IRestResponse> GetLocationByLocationIdAsync(string accessToken, string locationId);
        void PostLocation(string accessToken, string userId, NewLocationRequest request, Action<DataResponse<IRestResponse>> success = null, Action<DataResponse<Exception>> ex = null);
        Task<IRestResponse> PostLocationAsync(string accessToken, string userId, NewLocationRequest request);
        /// <summary>
        /// Put and Delete hand success a DataResponseBase rather than the
        /// DataResponse&lt;IRestResponse&gt; that the Get and Post calls use; the Async forms of
        /// all five still return IRestResponse.
        /// </summary>
        void PutLocation(string accessToken, string locationId, EditLocationRequest request, Action<DataResponseBase> success = null, Action<DataResponse<Exception>> ex = null);
        Task<IRestResponse> PutLocationAsync(string accessToken, string locationId, EditLocationRequest request);
        void DeleteLocation(string accessToken, string locationId, Action<DataResponseBase> success = null, Action<DataResponse<Exception>> ex = null);
        Task<IRestResponse> DeleteLocationAsync(string accessToken, string locationId);
    }
}
