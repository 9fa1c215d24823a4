/*
 * Declares reading and replacing the diagnostics collection configuration of one gateway, each
 * offered both as a callback pair and as a task that returns the raw REST response.
 */
using System;
using System.Threading.Tasks;
using RestSharp.Shim;
using RenleTec.WebApi.Models.EMEA.BoilerDiagnostics.Requests;

namespace Lantalia.ApiWrapper
{
    public interface IBoilerDiagnosticsConfigurationApi
    {
        /// <summary>
        /// Get Boiler Diagnostics Configuration
        /// </summary>
        void GetCollection(string accessToken, string gatewayId, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex);
        Task<IRestResponse> GetCollectionAsync(string accessToken, string gatewayId);


        /// <summary>
        /// The write takes the whole change request, and its success callback still receives the
        /// full REST response, just as the read's does.
        /// </summary>
        void PutCollection(string accessToken, string gatewayId, ChangeBoilerDiagnosticsCollectionConfigurationRequest request, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex);
        Task<IRestResponse> PutCollectionAsync(string accessToken, string gatewayId, ChangeBoilerDiagnosticsCollectionConfigurationRequest request);
    }
}
