/*
 * Builds authenticated requests for the boiler diagnostics of one gateway and hands them to the
 * shared Helper to run. Both methods build the same request: the gateway id goes into the query
 * string, and two headers carry the caller's bearer token and the configured application id.
 * GetBoilerDiagnostics reports through the success or ex callback, while GetBoilerDiagnosticsAsync
 * returns the awaited response.
 */
using ExternalConfigurations;
using RestSharp.Shim;
using System;
using System.Threading.Tasks;
using RenleTec.WebApi.Models.EMEA.BoilerDiagnostics.Requests;


namespace Lantalia.ApiWrapper
{
    public class BoilerDiagnosticsApi : IBoilerDiagnosticsApi
    {
        /// <summary>
        /// The factory behind the first field builds each request and the second field runs it;
        /// both are set once in the constructor and shared by every call on this instance.
        /// </summary>
        private RestSharpSingletonBase _restSharpSingletonBase; private readonly Helper _helper;
        public BoilerDiagnosticsApi(RestSharpSingletonBase restSharpSingletonBase, Helper helper) { _restSharpSingletonBase = restSharpSingletonBase; _helper = helper; }

        public void GetBoilerDiagnostics(String accessToken, String gatewayId, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex)
        {
            var request = _restSharpSingletonBase.Factory.Create("emea/api/v1/boilerDiagnostics?gatewayId=" + gatewayId);
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            // The token is appended as given, so accessToken "abc123" yields the header value
            // "bearer abc123".
            request.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            request.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));
            _helper.ExecuteAsync(request, success, ex);
        }

        /// <summary>
        /// Builds the same request as GetBoilerDiagnostics but returns the response from
        /// Helper.ExecuteTaskAsync instead of invoking callbacks.
        /// </summary>
        public async Task<IRestResponse> GetBoilerDiagnosticsAsync(string accessToken, string gatewayId)
        {
            var request = _restSharpSingletonBase.Factory.Create("emea/api/v1/boilerDiagnostics?gatewayId=" + gatewayId);
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            request.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            request.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));
            return await _helper.ExecuteTaskAsync(request);
        }
    }
}
