/*
 * Declares fetching a gateway's installation info, with a flag saying whether temperature control
 * systems are included, through callbacks or as a task.
 */
using System;
using System.Threading.Tasks;
using RestSharp.Shim;

namespace Lantalia.ApiWrapper
{
    public interface IGatewayInstallationInfoApi
    {
        void GetInstallationInfo(string accessToken, string gatewayId, bool includeTemperatureControlSystems, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex);
        Task<IRestResponse> GetInstallationInfoAsync(string accessToken, string gatewayId, bool includeTemperatureControlSystems);
    }
}
