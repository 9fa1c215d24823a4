/*
 * Reads, creates, edits and deletes a contractor through the emea/api/v1/contractor path, using
 * GET, POST, PUT or DELETE depending on the operation. Each operation exists twice: a callback
 * form that passes the built request to Helper.ExecuteAsync, and an awaitable form that returns
 * the IRestResponse from Helper.ExecuteTaskAsync. The GET callback receives a
 * DataResponse<IRestResponse>, while the create, edit and delete callbacks take a DataResponseBase
 * instead. Every request carries a bearer-token header and an applicationId header read from
 * SharedConfig at the moment the request is built.
 */
using ExternalConfigurations;
using RestSharp.Shim;
using System;
using System.Threading.Tasks;
using RenleTec.WebApi.Models.EMEA.Contractor.Requests;

namespace Lantalia.ApiWrapper
{
    public class ContractorApi : IContractorApi
    {
        /// <summary>
        /// The factory behind the first field builds every request and the second field runs it;
        /// both come from the constructor and are shared by all calls on this instance.
        /// </summary>
        private RestSharpSingletonBase _restSharpSingletonBase; private readonly Helper _helper;
        public ContractorApi(RestSharpSingletonBase restSharpSingletonBase, Helper helper) { _restSharpSingletonBase = restSharpSingletonBase; _helper = helper; }

        /// <summary>
        /// No Method argument is passed to Create here, unlike the create, edit and delete
        /// operations, and no contractor id appears in the path, so the request is addressed only
        /// by the path and the caller's token.
        /// </summary>
        public void GetContractor(String accessToken, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex)
        {
            var request = _restSharpSingletonBase.Factory.Create("emea/api/v1/contractor");
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            request.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            request.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));
            _helper.ExecuteAsync(request, success, ex);
        }

        /// <summary>
        /// Awaitable twin of GetContractor: it builds the same request and returns the response
        /// instead of invoking success or ex.
        /// </summary>
        public async Task<IRestResponse> GetContractorAsync(string accessToken)
        {
            var request = _restSharpSingletonBase.Factory.Create("emea/api/v1/contractor");
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            request.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            request.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));
            return await _helper.ExecuteTaskAsync(request);
        }

        /// <summary>
        /// POSTs to the bare contractor path; the new contractor's data travels in the body added
        /// by AddBody, and the outcome reaches the caller as a DataResponseBase or an exception
        /// response.
        /// </summary>
        public void PostContractor(String accessToken, CreateContractorRequest contractorRequest, Action<DataResponseBase> success, Action<DataResponse<Exception>> ex)
        {
            var request = _restSharpSingletonBase.Factory.Create("emea/api/v1/contractor", Method.POST);
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            request.AddParameter("contractorRequest", System.Convert.ToString(contractorRequest));
            request.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            request.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));
            // The body must be attached before the request is executed, because the Helper sends
            // the request object as it stands when it is handed over.
            request.AddBody(contractorRequest);
            _helper.ExecuteAsync(request, success, ex);
        }

        /// <summary>
        /// Awaitable form of PostContractor: it sends the same POST with the same headers and body
        /// and returns the awaited IRestResponse.
        /// </summary>
        public async Task<IRestResponse> PostContractorAsync(string accessToken, CreateContractorRequest contractorRequest)
        {
            var request = _restSharpSingletonBase.Factory.Create("emea/api/v1/contractor", Method.POST);
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            request.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            request.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));
            request.AddBody(contractorRequest);
            return await _helper.ExecuteTaskAsync(request);
        }

        /// <summary>
        /// Edits use the same path as creation but with PUT and an EditContractorRequest body, so
        /// the two operations differ only by method and payload type.
        /// </summary>
        public void PutContractor(String accessToken, EditContractorRequest contractorRequest, Action<DataResponseBase> success, Action<DataResponse<Exception>> ex)
        {
            var request = _restSharpSingletonBase.Factory.Create("emea/api/v1/contractor", Method.PUT);
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            request.AddParameter("contractorRequest", System.Convert.ToString(contractorRequest));
            request.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            request.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));
            request.AddBody(contractorRequest);
            _helper.ExecuteAsync(request, success, ex);
        }

        /// <summary>
        /// Awaitable form of PutContractor, returning the IRestResponse from
        /// Helper.ExecuteTaskAsync.
        /// </summary>
        public async Task<IRestResponse> PutContractorAsync(string accessToken, EditContractorRequest contractorRequest)
        {
            var request = _restSharpSingletonBase.Factory.Create("emea/api/v1/contractor", Method.PUT);
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            request.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            request.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));
            request.AddBody(contractorRequest);
            return await _helper.ExecuteTaskAsync(request);
        }

        /// <summary>
        /// Delete carries no body; the contractor to remove is named only by the contractorId query
        /// value.
        /// </summary>
        public void DeleteContractor(String accessToken, String contractorId, Action<DataResponseBase> success, Action<DataResponse<Exception>> ex)
        {
            // contractorId is concatenated as given: "42" yields
            // emea/api/v1/contractor?contractorId=42 with the DELETE method.
            var request = _restSharpSingletonBase.Factory.Create("emea/api/v1/contractor?contractorId=" + contractorId, Method.DELETE);
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            request.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            request.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));
            _helper.ExecuteAsync(request, success, ex);
        }

        /// <summary>
        /// Awaitable form of DeleteContractor; the response is returned to the caller instead of
        /// being passed to a callback.
        /// </summary>
        public async Task<IRestResponse> DeleteContractorAsync(string accessToken, string contractorId)
        {
            var request = _restSharpSingletonBase.Factory.Create("emea/api/v1/contractor?contractorId=" + contractorId, Method.DELETE);
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            request.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            request.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));
            return await _helper.ExecuteTaskAsync(request);
        }
    }
}
