/*
 * Declares a status lookup for one temperature zone by zoneId, in a callback form and a Task form.
 */
using RestSharp.Shim;
using System;
using System.Threading.Tasks;

namespace Lantalia.ApiWrapper
{
    public interface ITemperatureZoneStatusApi
    {
        void GetStatus(string accessToken, string zoneId, Action<DataResponse<IRestResponse>> success = null, Action<DataResponse<Exception>> ex = null);
        Task<IRestResponse> GetStatusAsync(string accessToken, string zoneId);
    }
}
