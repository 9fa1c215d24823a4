/*
 * Declares reading a contractor's locations, as one location's info, a paged list or one
 * location's detail, each as a callback pair and as a task returning the raw REST response.
 */
using System;
using System.Threading.Tasks;
using RestSharp.Shim;

namespace Lantalia.ApiWrapper
{
    public interface IContractorLocationsApi
    {
        void GetLocationInfo(string accessToken, string contractorId, string locationId, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex);
        Task<IRestResponse> GetLocationInfoAsync(string accessToken, string contractorId, string locationId);
        /// <summary>
        /// The list read is paged by pageSize and pageIndex instead of being keyed by a location
        /// id.
        /// </summary>
        void GetLocation(string accessToken, string contractorId, int pageSize, int pageIndex, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex);
        Task<IRestResponse> GetLocationAsync(string accessToken, string contractorId, int pageSize, int pageIndex);
        void GetDetail(string accessToken, string contractorId, string locationId, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex);
        Task<IRestResponse> GetDetailAsync(string accessToken, string contractorId, string locationId);

    }
}
