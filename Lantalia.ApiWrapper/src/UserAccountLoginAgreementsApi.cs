/*
 * Reads and writes the login agreements of a user account at
 * emea/api/v1/userAccount/{userId}/agreements. PUT sends a LoginAgreementsRequest body, and GET
 * fetches the current state. Each operation has a callback form through Helper.ExecuteAsync and an
 * awaitable form through Helper.ExecuteTaskAsync that returns the IRestResponse. Every call builds
 * its own request with the bearer token and the configured applicationId header.
 */
using RestSharp.Shim;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using RenleTec.WebApi.Models.EMEA.UserAccount.Requests;
using RenleTec.WebApi.Models.EMEA.UserAccount.Responses;

namespace Lantalia.ApiWrapper
{
    public class UserAccountLoginAgreementsApi : IUserAccountLoginAgreementsApi
    {
        /// <summary>
        /// Request factory shared by every method here. It is assigned only in the constructor.
        /// </summary>
        private RestSharpSingletonBase _restSharpSingletonBase;
            private readonly Helper _helper;

            public UserAccountLoginAgreementsApi(RestSharpSingletonBase restSharpSingletonBase, Helper helper)
            {
                _restSharpSingletonBase = restSharpSingletonBase;
                _helper = helper;

            }

            /// <summary>
            /// Stores the agreements for userId. Success arrives as DataResponseBase, failure
            /// through ex.
            /// </summary>
            public void PutAgreements (string accessToken, System.String userId, LoginAgreementsRequest request, Action<DataResponseBase> success, Action<DataResponse<Exception>> ex)
            {
                var _request = _restSharpSingletonBase.Factory.Create("emea/api/v1/userAccount/{userId}/agreements", Method.PUT);
                _request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
                // Replaces the {userId} placeholder in the path created just above.
                _request.AddUrlSegment("userId", Convert.ToString(userId));
                _request.AddParameter("request", Convert.ToString(request));
                _request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
                _request.AddHeader(new KeyValuePair<string, string>("applicationId", ExternalConfigurations.SharedConfig.Instance.ApplicationId));
            // The LoginAgreementsRequest is handed to AddBody as the PUT payload.
            _request.AddBody(request);
            _helper.ExecuteAsync (_request,success, ex);
            }

/// <summary>
/// Awaitable twin of PutAgreements, sending the same path, headers and body.
/// </summary>
public async Task<IRestResponse> PutAgreementsAsync (string accessToken, System.String userId, LoginAgreementsRequest request)
            {
                var _request = _restSharpSingletonBase.Factory.Create("emea/api/v1/userAccount/{userId}/agreements", Method.PUT);
                _request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
                _request.AddUrlSegment("userId", Convert.ToString(userId));
                _request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
                _request.AddHeader(new KeyValuePair<string, string>("applicationId", ExternalConfigurations.SharedConfig.Instance.ApplicationId));
            _request.AddBody(request);
            return await _helper.ExecuteTaskAsync(_request);
            }


            /// <summary>
            /// Fetches the agreements for userId. The response reaches success wrapped in
            /// DataResponse.
            /// </summary>
            public void GetAgreements (string accessToken, System.String userId, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex)
            {
                var _request = _restSharpSingletonBase.Factory.Create("emea/api/v1/userAccount/{userId}/agreements", Method.GET);
                _request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
                _request.AddUrlSegment("userId", Convert.ToString(userId));
                _request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
                _request.AddHeader(new KeyValuePair<string, string>("applicationId", ExternalConfigurations.SharedConfig.Instance.ApplicationId));
            _helper.ExecuteAsync (_request,success, ex);
            }

/// <summary>
/// Awaitable twin of GetAgreements, returning the response for the caller to check.
/// </summary>
public async Task<IRestResponse> GetAgreementsAsync (string accessToken, System.String userId)
            {
                var _request = _restSharpSingletonBase.Factory.Create("emea/api/v1/userAccount/{userId}/agreements", Method.GET);
                _request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
                _request.AddUrlSegment("userId", Convert.ToString(userId));
                _request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
                _request.AddHeader(new KeyValuePair<string, string>("applicationId", ExternalConfigurations.SharedConfig.Instance.ApplicationId));
            return await _helper.ExecuteTaskAsync(_request);
            }

    }
}
