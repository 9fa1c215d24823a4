/*
 * Reads and replaces the diagnostics collection configuration of one gateway through a single
 * endpoint, with GET and PUT as the two operations. Each operation comes in a callback form, which
 * passes the request to Helper.ExecuteAsync and delivers the outcome through success or ex, and an
 * awaitable form, which returns the response from Helper.ExecuteTaskAsync. Every request carries
 * the gateway id in the query string, plus a bearer-token header and an applicationId header read
 * from SharedConfig each time a request is built.
 */
using ExternalConfigurations;
using RestSharp.Shim;

using System;
using System.Threading.Tasks;
using RenleTec.WebApi.Models.EMEA.BoilerDiagnostics.Requests;


namespace Lantalia.ApiWrapper
{
    public class BoilerDiagnosticsConfigurationApi : IBoilerDiagnosticsConfigurationApi
    {
        private RestSharpSingletonBase _restSharpSingletonBase; private readonly Helper _helper;
        public BoilerDiagnosticsConfigurationApi(RestSharpSingletonBase restSharpSingletonBase, Helper helper) { _restSharpSingletonBase = restSharpSingletonBase; _helper = helper; }

        public void GetCollection(String accessToken, String gatewayId, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex)
        {
            // gatewayId is concatenated as given, so "gw-7" yields the path
            // emea/api/v1/boilerDiagnostics/configuration/collection?gatewayId=gw-7.
            var request = _restSharpSingletonBase.Factory.Create("emea/api/v1/boilerDiagnostics/configuration/collection?gatewayId=" + gatewayId);
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            request.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            request.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));
            _helper.ExecuteAsync(request, success, ex);
        }

        /// <summary>
        /// Awaitable form of GetCollection: the request is identical, and the caller receives the
        /// IRestResponse directly rather than through callbacks.
        /// </summary>
        public async Task<IRestResponse> GetCollectionAsync(string accessToken, string gatewayId)
        {
            var request = _restSharpSingletonBase.Factory.Create("emea/api/v1/boilerDiagnostics/configuration/collection?gatewayId=" + gatewayId);
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            request.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            request.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));
            return await _helper.ExecuteTaskAsync(request);
        }

        /// <summary>
        /// Sends the new collection configuration with PUT to the same path that GetCollection
        /// reads, so both operations address the configuration through the gateway id alone.
        /// </summary>
        public void PutCollection(String accessToken, String gatewayId, ChangeBoilerDiagnosticsCollectionConfigurationRequest request, 
            Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex)
        {
            // The local is named httpRequest because the name request is already taken by the
            // configuration payload parameter.
            var httpRequest = _restSharpSingletonBase.Factory.Create("emea/api/v1/boilerDiagnostics/configuration/collection?gatewayId=" + gatewayId, Method.PUT);
            httpRequest.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            httpRequest.AddParameter("request", System.Convert.ToString(request));
            httpRequest.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            httpRequest.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));
            // AddBody attaches the configuration object as the PUT payload; it and the headers
            // must all be added before the request is handed to the Helper, which sends it as
            // built.
            httpRequest.AddBody(request);
            _helper.ExecuteAsync(httpRequest, success, ex);
        }

        /// <summary>
        /// Same PUT path, headers and body as PutCollection, but there is no ex callback here, so
        /// failures surface through whatever the awaited Helper.ExecuteTaskAsync task does.
        /// </summary>
        public async Task<IRestResponse> PutCollectionAsync(string accessToken, string gatewayId, ChangeBoilerDiagnosticsCollectionConfigurationRequest request)
        {
            var httpRequest = _restSharpSingletonBase.Factory.Create("emea/api/v1/boilerDiagnostics/configuration/collection?gatewayId=" + gatewayId, Method.PUT);
            httpRequest.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            httpRequest.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            httpRequest.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));
            httpRequest.AddBody(request);
            return await _helper.ExecuteTaskAsync(httpRequest);
        }
    }
}
