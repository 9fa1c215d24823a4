/*
 * Declares location queries by userId or by locationId, each shaped by an Include value. Both
 * queries come in four forms, callback or Task, with or without allData, matching the device
 * queries. The callback forms split outcomes into success and ex actions.
 */
using System;
using System.Threading.Tasks;
using RestSharp.Shim;
using RenleTec.WebApi.Models.Responses;

namespace Lantalia.ApiWrapper.Na
{
    public interface ILocationsApi
    {
        void GetLocationsByUserIdAndInclude(string accessToken, int userId, Include include, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex);
        /// <summary>
        /// The allData overload adds one flag and otherwise takes the same arguments in the same
        /// order.
        /// </summary>
        void GetLocationsByUserIdAndInclude(string accessToken, int userId, Include include, bool allData, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex);
        Task<IRestResponse> GetLocationsByUserIdAndIncludeAsync(string accessToken, int userId, Include include);
        Task<IRestResponse> GetLocationsByUserIdAndIncludeAsync(string accessToken, int userId, Include include, bool allData);

        /// <summary>
        /// Same four-form pattern, keyed by locationId instead of userId.
        /// </summary>
        void GetLocationsByLocationIdAndInclude(string accessToken, int locationId, Include include, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex);
        void GetLocationsByLocationIdAndInclude(string accessToken, int locationId, Include include, bool allData, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex);
        Task<IRestResponse> GetLocationsByLocationIdAndIncludeAsync(string accessToken, int locationId, Include include);
        Task<IRestResponse> GetLocationsByLocationIdAndIncludeAsync(string accessToken, int locationId, Include include, bool allData);
    }
}
