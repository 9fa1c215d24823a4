/*
 * Declares fetching the status of one domestic hot water id, through callbacks or as a task.
 */
using System;
using System.Threading.Tasks;
using RestSharp.Shim;

namespace Lantalia.ApiWrapper
{
    public interface IDomesticHotWaterStatusApi
    {
        void GetStatus(string accessToken, string dhwId, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex);
        Task<IRestResponse> GetStatusAsync(string accessToken, string dhwId);
    }
}
