/*
 * Reads, sets and removes a user's contractor connection under
 * emea/api/v1/userAccount/{userId}/contractorConnection. Each call exists as a callback method
 * that hands the request to the Helper and as an async method that returns the Helper's
 * IRestResponse. GET and PUT keep {userId} as a placeholder bound through AddUrlSegment, while
 * DELETE interpolates it directly and picks the contractor by a contractorId query value. Every
 * request carries the bearer token and the applicationId header from SharedConfig.
 */
using ExternalConfigurations;
using RestSharp.Shim;
using System;
using System.Threading.Tasks;
using RenleTec.WebApi.Models.EMEA.UserAccount.Requests;

namespace Lantalia.ApiWrapper
{
    public class UserContractorConnectionApi : IUserContractorConnectionApi
    {
        /// <summary>
        /// Supplies the Factory for every request; it is set only in the constructor.
        /// </summary>
        private RestSharpSingletonBase _restSharpSingletonBase;
        private readonly Helper _helper;

        /// <summary>
        /// Dependencies are stored unchecked, so a null one fails when the first request is built.
        /// </summary>
        public UserContractorConnectionApi(RestSharpSingletonBase restSharpSingletonBase, Helper helper)
        {
            _restSharpSingletonBase = restSharpSingletonBase;
            _helper = helper;
        }

        /// <summary>
        /// Its success callback receives a DataResponse&lt;IRestResponse&gt;, whereas the PUT and
        /// DELETE callbacks receive a DataResponseBase.
        /// </summary>
        public void GetContractorConnection(string accessToken, string userId, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex)
        {
            // There is no $ prefix, so {userId} stays literal here and is bound by name in the
            // segment step, e.g. userId "42" ends up as
            // emea/api/v1/userAccount/42/contractorConnection.
            IRestRequest request = _restSharpSingletonBase.Factory.Create("emea/api/v1/userAccount/{userId}/contractorConnection", Method.GET);
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");

            // path (url segment) params
            request.AddUrlSegment("userId", Convert.ToString(userId));

            // header params
            request.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            request.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));


            // Returns at once; the outcome reaches the caller only through success or ex.
            _helper.ExecuteAsync(request, success, ex);
        }

        public async Task<IRestResponse> GetContractorConnectionAsync(string accessToken, string userId)
        {
            IRestRequest request = _restSharpSingletonBase.Factory.Create("emea/api/v1/userAccount/{userId}/contractorConnection", Method.GET);
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");

            // path (url segment) params
            request.AddUrlSegment("userId", Convert.ToString(userId));

            // header params
            request.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            request.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));

            return await _helper.ExecuteTaskAsync(request);
        }

        /// <summary>
        /// The ContractorConnectionRequest is sent both as a "request" form parameter holding its
        /// ToString text and as the body, with userId bound into the path.
        /// </summary>
        public void PutContractorConnection(string accessToken, string userId, ContractorConnectionRequest request, Action<DataResponseBase> success, Action<DataResponse<Exception>> ex)
        {
            IRestRequest requestPath = _restSharpSingletonBase.Factory.Create("emea/api/v1/userAccount/{userId}/contractorConnection", Method.PUT);
            requestPath.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");

            // path (url segment) params
            requestPath.AddUrlSegment("userId", Convert.ToString(userId));

            // form params
            requestPath.AddParameter("request", Convert.ToString(request));

            // header params
            requestPath.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            requestPath.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));

            // body params
            requestPath.AddBody(request);


            _helper.ExecuteAsync(requestPath, success, ex);
        }

        /// <summary>
        /// Same path binding and headers as PutContractorConnection, but the model goes only in the
        /// body.
        /// </summary>
        public async Task<IRestResponse> PutContractorConnectionAsync(string accessToken, string userId, ContractorConnectionRequest request)
        {
            IRestRequest requestPath = _restSharpSingletonBase.Factory.Create("emea/api/v1/userAccount/{userId}/contractorConnection", Method.PUT);
            requestPath.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");

            // path (url segment) params
            requestPath.AddUrlSegment("userId", Convert.ToString(userId));

            // header params
            requestPath.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            requestPath.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));

            // body params
            requestPath.AddBody(request);

            return await _helper.ExecuteTaskAsync(requestPath);
        }

        /// <summary>
        /// Identifies the connection by contractorId rather than by a request body.
        /// </summary>
        public void DeleteContractorConnection(string accessToken, string userId, string contractorId, Action<DataResponseBase> success, Action<DataResponse<Exception>> ex)
        {
            // Here both values are interpolated, so userId "42" and contractorId "9" give
            // emea/api/v1/userAccount/42/contractorConnection?contractorId=9; a null contractorId
            // leaves the query value empty.
            IRestRequest request = _restSharpSingletonBase.Factory.Create($"emea/api/v1/userAccount/{userId}/contractorConnection?contractorId={contractorId}", Method.DELETE);
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");

            // header params
            request.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            // A null accessToken still yields an Authorization header, whose value is just "bearer
            // ".
            request.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));


            _helper.ExecuteAsync(request, success, ex);
        }

        /// <summary>
        /// Awaitable counterpart of DeleteContractorConnection, with the same path and headers.
        /// </summary>
        public async Task<IRestResponse> DeleteContractorConnectionAsync(string accessToken, string userId, string contractorId)
        {
            IRestRequest request = _restSharpSingletonBase.Factory.Create($"emea/api/v1/userAccount/{userId}/contractorConnection?contractorId={contractorId}", Method.DELETE);
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");

            // header params
            request.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            request.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));

            return await _helper.ExecuteTaskAsync(request);
        }
    }
}
