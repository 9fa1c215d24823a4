/*
 * Declares contractor-scoped boiler diagnostics: reading diagnostics and the collection
 * configuration of a gateway, replacing that collection, and sending configuration changes and
 * queries for one boiler. Every operation takes the access token and contractor id first and comes
 * both as a callback pair and as a task returning the raw REST response.
 */
using System;
using System.Threading.Tasks;
using RestSharp.Shim;
using RenleTec.WebApi.Models.EMEA.BoilerDiagnostics.Requests;

namespace Lantalia.ApiWrapper
{
    public interface IContractorBoilerDiagnosticsApi
    {

        /// <summary>
        /// Request Boiler Diagnostics Json
        /// </summary>
        void GetBoilerDiagnostics(string accessToken, string contractorId, string gatewayId, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex);
        /// <summary>
        /// Mirrors the gateway-level diagnostics read, with the contractor id added ahead of the
        /// gateway id.
        /// </summary>
        Task<IRestResponse> GetBoilerDiagnosticsAsync(string accessToken, string contractorId, string gatewayId);
        /// <summary>
        /// Get Boiler Diagnostics Configuration
        /// </summary>
        void GetCollection(string accessToken, string contractorId, string gatewayId, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex);
        Task<IRestResponse> GetCollectionAsync(string accessToken, string contractorId, string gatewayId);
        /// <summary>
        /// Every success callback in this interface receives the full REST response, including the
        /// ones for the write operations.
        /// </summary>
        void PutCollection(string accessToken, string contractorId, string gatewayId, ChangeBoilerDiagnosticsCollectionConfigurationRequest request, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex);
        Task<IRestResponse> PutCollectionAsync(string accessToken, string contractorId, string gatewayId, ChangeBoilerDiagnosticsCollectionConfigurationRequest request);

        /// <summary>
        /// Configuration changes and queries are keyed by a boiler id, whereas the collection
        /// operations above are keyed by a gateway id.
        /// </summary>
        void PutConfiguration(string accessToken, string contractorId, string boilerId, ChangeBoilerDiagnosticsConfigurationRequest request, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex);
        Task<IRestResponse> PutConfigurationAsync(string accessToken, string contractorId, string boilerId, ChangeBoilerDiagnosticsConfigurationRequest request);
        /// <summary>
        /// A query is sent as a PUT-named operation with a BoilerDiagnosticsQueryRequest, and its
        /// answer comes back in the raw REST response.
        /// </summary>
        void PutQuery(string accessToken, string contractorId, string boilerId, BoilerDiagnosticsQueryRequest request, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex);
        Task<IRestResponse> PutQueryAsync(string accessToken, string contractorId, string boilerId, BoilerDiagnosticsQueryRequest request);

    }
}
