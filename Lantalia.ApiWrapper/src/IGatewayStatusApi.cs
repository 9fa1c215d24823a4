/*
 * Declares a gateway status lookup in two shapes: a void call reporting through optional
 * callbacks, and a Task returning the raw IRestResponse.
 */
using RestSharp.Shim;
using System;
using System.Threading.Tasks;

namespace Lantalia.ApiWrapper
{
    public interface IGatewayStatusApi
    {
        void GetStatus(string accessToken, string gatewayId, bool includeTemperatureControlSystems = false, Action<DataResponse<IRestResponse>> success = null, Action<DataResponse<Exception>> ex = null);
        Task<IRestResponse> GetStatusAsync(string accessToken, string gatewayId, bool includeTemperatureControlSystems = false);
    }
}
