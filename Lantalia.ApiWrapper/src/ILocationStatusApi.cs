/*
 * Declares a location status lookup with an optional includeTemperatureControlSystems flag
 * defaulting to false, as a callback call and as a Task returning IRestResponse.
 */
using RestSharp.Shim;
using System;
using System.Threading.Tasks;

namespace Lantalia.ApiWrapper
{
    public interface ILocationStatusApi
    {
        void GetStatus(string accessToken, string locationId, bool includeTemperatureControlSystems = false, Action<DataResponse<IRestResponse>> success = null, Action<DataResponse<Exception>> ex = null);
        Task<IRestResponse> GetStatusAsync(string accessToken, string locationId, bool includeTemperatureControlSystems = false);
    }
}
