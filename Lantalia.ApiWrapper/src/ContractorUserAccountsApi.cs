/*
 * Fetches one page of a contractor's user accounts, either through a callback form routed via
 * Helper.ExecuteAsync or an awaitable form returning the response from Helper.ExecuteTaskAsync.
 * Both forms build the same path with string.Format and add the bearer-token and applicationId
 * headers before the request runs.
 */
using ExternalConfigurations;
using RestSharp.Shim;
using System;
using System.Threading.Tasks;


namespace Lantalia.ApiWrapper
{
  

    public class ContractorUserAccountsApi : IContractorUserAccountsApi
    {
        private RestSharpSingletonBase _restSharpSingletonBase; private readonly Helper _helper;
        public ContractorUserAccountsApi(RestSharpSingletonBase restSharpSingletonBase, Helper helper) { _restSharpSingletonBase = restSharpSingletonBase; _helper = helper; }

        public void GetUserAccount(String accessToken, String contractorId, Int32 pageSize, Int32 pageIndex, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex)
        {
            // The contractor id, page size and page index are formatted straight into the path:
            // "C1", 50 and 2 give emea/api/v1/contractor/C1/userAccount?pageSize=50&pageIndex=2.
            var request = _restSharpSingletonBase.Factory.Create(string.Format("emea/api/v1/contractor/{0}/userAccount?pageSize={1}&pageIndex={2}", contractorId, pageSize, pageIndex));
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            request.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            request.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));
            _helper.ExecuteAsync(request, success, ex);
        }

        /// <summary>
        /// Returns whatever Helper.ExecuteTaskAsync yields; this form has no ex callback, so any
        /// failure reaches the caller through the awaited task.
        /// </summary>
        public async Task<IRestResponse> GetUserAccountAsync(string accessToken, string contractorId, int pageSize, int pageIndex)
        {
            var request = _restSharpSingletonBase.Factory.Create(string.Format("emea/api/v1/contractor/{0}/userAccount?pageSize={1}&pageIndex={2}", contractorId, pageSize, pageIndex));
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
            request.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            request.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));
            return await _helper.ExecuteTaskAsync(request);
        }
    }
}
