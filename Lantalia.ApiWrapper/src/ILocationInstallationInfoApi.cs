/*
 * Declares installation-info lookups keyed either by location id or by user id, each in a callback
 * form and a Task form returning IRestResponse.
 */
using RestSharp.Shim;
using System;
using System.Threading.Tasks;

namespace Lantalia.ApiWrapper
{
    public interface ILocationInstallationInfoApi
    {
        /// <summary>
        /// includeTemperatureControlSystems defaults to false and sits before the optional
        /// callbacks, so passing callbacks without the flag needs named arguments.
        /// </summary>
        void GetInstallationInfoByLocationIdAndIncludeTemperatureControlSystems(string accessToken, string locationId, bool includeTemperatureControlSystems = false, Action<DataResponse<IRestResponse>> success = null, Action<DataResponse<Exception>> ex = null);
        Task<IRestResponse> GetInstallationInfoByLocationIdAndIncludeTemperatureControlSystemsAsync(string accessToken, string locationId, bool includeTemperatureControlSystems = false);
        void GetInstallationInfoByUserIdAndIncludeTemperatureControlSystems(string accessToken, string userId, bool includeTemperatureControlSystems = false, Action<DataResponse<IRestResponse>> success = null, Action<DataResponse<Exception>> ex = null);
        Task<IRestResponse> GetInstallationInfoByUserIdAndIncludeTemperatureControlSystemsAsync(string accessToken, string userId, bool includeTemperatureControlSystems = false);
    }
}
