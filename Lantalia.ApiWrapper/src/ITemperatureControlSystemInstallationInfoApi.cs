/*
 * Declares an installation-info lookup for one temperature control system by systemId, as a
 * callback call and a Task returning IRestResponse.
 */
using RestSharp.Shim;
using System;
using System.Threading.Tasks;

namespace Lantalia.ApiWrapper
{
    public interface ITemperatureControlSystemInstallationInfoApi
    {
        void GetInstallationInfo(string accessToken, string systemId, Action<DataResponse<IRestResponse>> success = null, Action<DataResponse<Exception>> ex = null);
        Task<IRestResponse> GetInstallationInfoAsync(string accessToken, string systemId);
    }
}
