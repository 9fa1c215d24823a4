/*
 * Declares how callers fetch boiler diagnostics for one gateway, either through success and error
 * callbacks or as a task that yields the raw REST response.
 */
using System;
using System.Threading.Tasks;
using RestSharp.Shim;

namespace Lantalia.ApiWrapper
{
    public interface IBoilerDiagnosticsApi
    {        
        /// <summary>
        /// Request Boiler Diagnostics Json
        /// </summary>
        void GetBoilerDiagnostics(string accessToken, string gatewayId, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex);
        Task<IRestResponse> GetBoilerDiagnosticsAsync(string accessToken, string gatewayId);     
    }
}
