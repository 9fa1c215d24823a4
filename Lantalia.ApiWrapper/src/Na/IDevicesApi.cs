/*
 * Declares device queries by deviceId or by locationId, each shaped by an Include value. Every
 * query has four forms: callback or Task, each with and without an allData flag. The callback
 * forms report success and failure through separate actions, while the Task forms return the
 * IRestResponse directly.
 */
using System;
using System.Threading.Tasks;
using RestSharp.Shim;
using RenleTec.WebApi.Models.Responses;

namespace Lantalia.ApiWrapper.Na
{
    public interface IDevicesApi
    {
        void GetDevicesByDeviceIdAndInclude(string accessToken, int deviceId, Include include, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex);
        /// <summary>
        /// Adds an explicit allData flag. The shorter overload has no such parameter, so whatever
        /// value it uses comes from the implementation.
        /// </summary>
        void GetDevicesByDeviceIdAndInclude(string accessToken, int deviceId, Include include, bool allData, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex);
        Task<IRestResponse> GetDevicesByDeviceIdAndIncludeAsync(string accessToken, int deviceId, Include include);
        Task<IRestResponse> GetDevicesByDeviceIdAndIncludeAsync(string accessToken, int deviceId, Include include, bool allData);

        /// <summary>
        /// Takes the same arguments as the device query, with locationId in place of deviceId.
        /// </summary>
        void GetDevicesByLocationIdAndInclude(string accessToken, int locationId, Include include, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex);
        void GetDevicesByLocationIdAndInclude(string accessToken, int locationId, Include include, bool allData, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex);
        Task<IRestResponse> GetDevicesByLocationIdAndIncludeAsync(string accessToken, int locationId, Include include);
        Task<IRestResponse> GetDevicesByLocationIdAndIncludeAsync(string accessToken, int locationId, Include include, bool allData);
    }
}
