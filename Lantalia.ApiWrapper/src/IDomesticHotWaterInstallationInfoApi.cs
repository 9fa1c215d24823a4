/*
 * Declares fetching installation info for one domestic hot water id, through callbacks or as a
 * task.
 */
using System;
using System.Threading.Tasks;
using RestSharp.Shim;

namespace Lantalia.ApiWrapper
{
    public interface IDomesticHotWaterInstallationInfoApi
    {
        void GetInstallationInfo(string accessToken, string dhwId, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex);
        Task<IRestResponse> GetInstallationInfoAsync(string accessToken, string dhwId);
    }
}
