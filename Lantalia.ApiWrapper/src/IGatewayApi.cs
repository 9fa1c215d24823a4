/*
 * Declares looking up a gateway by its own id or by a location id, registering a gateway at a
 * location, and deleting a gateway, each as a callback pair and as a task returning the raw
 * response.
 */
using System;
using System.Threading.Tasks;
using RestSharp.Shim;
using RenleTec.WebApi.Models.EMEA.Gateway.Requests;

namespace Lantalia.ApiWrapper
{
    public interface IGatewayApi
    {
        void GetGatewayByGatewayId(string accessToken, string gatewayId, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex);
        Task<IRestResponse>  GetGatewayByGatewayIdAsync(string accessToken, string gatewayId);
        /// <summary>
        /// The same gateway lookup keyed by location id instead of gateway id.
        /// </summary>
        void GetGatewayByLocationId(string accessToken, string locationId, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex);
        Task<IRestResponse> GetGatewayByLocationIdAsync(string accessToken, string locationId);

        /// <summary>
        /// Registration is keyed by the location id, while delete uses the gateway id.
        /// </summary>
        void PostGateway(string accessToken, string locationId, RegisterGatewayRequest registrationRequest, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex);
        Task<IRestResponse> PostGatewayAsync(string accessToken, string locationId, RegisterGatewayRequest registrationRequest);

        void DeleteGateway(string accessToken, string gatewayId, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex);
        Task<IRestResponse> DeleteGatewayAsync(string accessToken, string gatewayId);
  

    }
}
