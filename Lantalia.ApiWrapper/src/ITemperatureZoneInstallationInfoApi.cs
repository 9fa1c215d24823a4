/*
 * Declares an installation-info lookup for one temperature zone by zoneId, as a callback call and
 * a Task returning IRestResponse.
 */
using RestSharp.Shim;
using System;
using System.Threading.Tasks;

namespace Lantalia.ApiWrapper
{
    public interface ITemperatureZoneInstallationInfoApi
    {
        void GetInstallationInfo(string accessToken, string zoneId, Action<DataResponse<IRestResponse>> success = null, Action<DataResponse<Exception>> ex = null);
        Task<IRestResponse> GetInstallationInfoAsync(string accessToken, string zoneId);
    }
}
