/*
 * Reads and replaces a gateway's filtering messages through a GET and a PUT endpoint, each offered
 * in a callback form and in an awaitable form. Requests are built through the shared
 * RestSharpSingletonBase factory with the gateway's macId in the path, plus bearer and
 * applicationId headers. Helper then sends them and delivers the raw response.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using RestSharp.Shim;
using RenleTec.WebApi.Models.Requests;
using ExternalConfigurations;

namespace Lantalia.ApiWrapper
{
    public class GatewayFilteringMessageApi
        : IGatewayFilteringMessageApi
    {
        public GatewayFilteringMessageApi(RestSharpSingletonBase restSharpSingletonBase, Helper helper)
        {
            _restSharpSingletonBase = restSharpSingletonBase;
            _helper = helper;
        }

        /// <summary>
        /// Used only for its Factory to create requests; Helper supplies the client.
        /// </summary>
        RestSharpSingletonBase _restSharpSingletonBase;
        private readonly Helper _helper;

        /// <summary>
        /// macId "A1" requests api/gateways/A1/filteringMessages, and the result arrives through
        /// success or ex after this method has returned.
        /// </summary>
        public void GetFilteringMessages(string accessToken, string macId, System.Action<DataResponse<IRestResponse>> success, System.Action<DataResponse<System.Exception>> ex)
        {   
            // create path and map variables
            var request = _restSharpSingletonBase.Factory.Create("api/gateways/{macId}/filteringMessages", Method.GET);
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
           
            // header and form params
            request.AddUrlSegment("macId", System.Convert.ToString(macId));
            request.AddHeader(new KeyValuePair<string, string>("Authorization", string.Concat("bearer ", accessToken)));
            request.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));
            

            _helper.ExecuteAsync(request, success, ex);
            
        }

        public async Task<IRestResponse> GetFilteringMessagesAsync(string accessToken, string macId)
        {   
            // create path and map variables
            var request = _restSharpSingletonBase.Factory.Create("api/gateways/{macId}/filteringMessages", Method.GET);
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
           
            // header and form params
            request.AddUrlSegment("macId", System.Convert.ToString(macId));
            request.AddHeader(new KeyValuePair<string, string>("Authorization", string.Concat("bearer ", accessToken)));
            request.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));
            

            return await _helper.ExecuteTaskAsync(request);
            
        }

        /// <summary>
        /// Takes messages before macId, the reverse of the boiler metadata PUT, so callers passing
        /// arguments by position must keep this order; the DataResponseBase callback picks the
        /// matching Helper.ExecuteAsync overload.
        /// </summary>
        public void PutFilteringMessages(string accessToken, GatewayFilterMessagesRequest messages, string macId, System.Action<DataResponseBase> success, System.Action<DataResponse<System.Exception>> ex)
        {   
            // create path and map variables
            var request = _restSharpSingletonBase.Factory.Create("api/gateways/{macId}/filteringMessages", Method.PUT);
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
           
            // header and form params
            request.AddParameter("messages", System.Convert.ToString(messages)); // form parameter
            request.AddUrlSegment("macId", System.Convert.ToString(macId));
            request.AddHeader(new KeyValuePair<string, string>("Authorization", string.Concat("bearer ", accessToken)));
            request.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));
            // The same object is also added as the body, so the request carries both the parameter
            // and the body.
            request.AddBody(messages);
            

            _helper.ExecuteAsync(request, success, ex);
            
        }

        /// <summary>
        /// Unlike the callback form, this adds no "messages" parameter, so only the body carries
        /// the messages.
        /// </summary>
        public async Task<IRestResponse> PutFilteringMessagesAsync(string accessToken, GatewayFilterMessagesRequest messages, string macId)
        {   
            // create path and map variables
            var request = _restSharpSingletonBase.Factory.Create("api/gateways/{macId}/filteringMessages", Method.PUT);
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
           
            // header and form params
            request.AddUrlSegment("macId", System.Convert.ToString(macId));
            request.AddHeader(new KeyValuePair<string, string>("Authorization", string.Concat("bearer ", accessToken)));
            request.AddHeader(new KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));
            request.AddBody(messages);
            

            // No status check is made here, so the caller must inspect the returned response.
            return await _helper.ExecuteTaskAsync(request);
            
        }
    }
}
