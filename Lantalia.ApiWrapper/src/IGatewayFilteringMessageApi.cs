/*
 * Declares reading and replacing a gateway's filtering messages by MAC id, each as a callback pair
 * and as a task.
 */
using System;
using System.Threading.Tasks;
using RestSharp.Shim;
using RenleTec.WebApi.Models.Requests;

namespace Lantalia.ApiWrapper
{
    public interface IGatewayFilteringMessageApi
    {
        void GetFilteringMessages(string accessToken, string macId, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex);
        Task<IRestResponse> GetFilteringMessagesAsync(string accessToken, string macId);
        /// <summary>
        /// The argument order here differs from the getter's: the messages request comes before the
        /// MAC id.
        /// </summary>
        void PutFilteringMessages(string accessToken, GatewayFilterMessagesRequest messages, string macId, Action<DataResponseBase> success, Action<DataResponse<Exception>> ex);
        Task<IRestResponse> PutFilteringMessagesAsync(string accessToken, GatewayFilterMessagesRequest messages, string macId);
    }
}
