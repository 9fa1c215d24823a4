/*
 * Wraps the EULA endpoint of a user account (emea/api/v1/userAccount/{userId}/eula) with read,
 * accept and delete calls. Each operation comes in two forms that build the same request. The
 * callback form hands the request to Helper.ExecuteAsync and reports back through the success or
 * ex delegate. The Async form awaits Helper.ExecuteTaskAsync and returns the raw IRestResponse.
 * Every call builds a fresh request from the shared factory and reads the application id from
 * shared configuration at that moment, so calls do not depend on each other or on any call order.
 */
using RestSharp.Shim;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using RenleTec.WebApi.Models.EMEA.UserAccount.Requests;
using RenleTec.WebApi.Models.EMEA.UserAccount.Responses;

namespace Lantalia.ApiWrapper
{
    public class EulaApi : IEulaApi
    {
        /// <summary>
        /// Supplies the Factory that creates each request. It is set only in the constructor, and
        /// every method here reads it.
        /// </summary>
        private RestSharpSingletonBase _restSharpSingletonBase;
            /// <summary>
            /// Runs the finished requests. The callback methods use ExecuteAsync and the Async
            /// methods use ExecuteTaskAsync.
            /// </summary>
            private readonly Helper _helper;

            public EulaApi(RestSharpSingletonBase restSharpSingletonBase, Helper helper)
            {
                _restSharpSingletonBase = restSharpSingletonBase;
                _helper = helper;

            }

            /// <summary>
            /// Fetches the EULA state for userId. The outcome reaches the caller only through
            /// success (wrapping the IRestResponse) or ex, so the method itself returns before the
            /// call completes.
            /// </summary>
            public void GetEula (string accessToken, System.String userId, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex)
            {
                // The {userId} placeholder stays literal here until AddUrlSegment fills it in
                // below.
                var _request = _restSharpSingletonBase.Factory.Create("emea/api/v1/userAccount/{userId}/eula", Method.GET);
                // Every request in this file sets this same date format string, so a change should
                // be made in all six methods.
                _request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
                _request.AddUrlSegment("userId", Convert.ToString(userId));
                // Builds the bearer token header, so accessToken "abc" is sent as "bearer abc". An
                // empty token still sends the bare "bearer " prefix.
                _request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
                // Read on each call rather than cached in the class, so a changed ApplicationId
                // applies to the next request.
                _request.AddHeader(new KeyValuePair<string, string>("applicationId", ExternalConfigurations.SharedConfig.Instance.ApplicationId));
                _helper.ExecuteAsync(_request,success, ex);
            }

            /// <summary>
            /// Awaitable twin of GetEula. It returns the response itself, so the caller must check
            /// its status and content.
            /// </summary>
            public async Task<IRestResponse> GetEulaAsync (string accessToken, System.String userId)
            {
                var _request = _restSharpSingletonBase.Factory.Create("emea/api/v1/userAccount/{userId}/eula", Method.GET);
                _request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
                _request.AddUrlSegment("userId", Convert.ToString(userId));
                _request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
                _request.AddHeader(new KeyValuePair<string, string>("applicationId", ExternalConfigurations.SharedConfig.Instance.ApplicationId));
                return await _helper.ExecuteTaskAsync(_request);
            }


            /// <summary>
            /// Accepts or updates the EULA for userId with a POST carrying request as the body.
            /// Success is reported as DataResponseBase, without the response object that GetEula's
            /// callback receives.
            /// </summary>
            public void PostEula (string accessToken, System.String userId, AcceptEulaRequest request, Action<DataResponseBase> success, Action<DataResponse<Exception>> ex)
            {
                var _request = _restSharpSingletonBase.Factory.Create("emea/api/v1/userAccount/{userId}/eula", Method.POST);
                _request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
                _request.AddUrlSegment("userId", Convert.ToString(userId));
                _request.AddParameter("request", Convert.ToString(request));
                _request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
                _request.AddHeader(new KeyValuePair<string, string>("applicationId", ExternalConfigurations.SharedConfig.Instance.ApplicationId));
                // The AcceptEulaRequest object is handed to AddBody as the POST payload.
                _request.AddBody(request);
                _helper.ExecuteAsync(_request,success, ex);
            }

            /// <summary>
            /// Awaitable twin of PostEula, sending the same path, headers and body.
            /// </summary>
            public async Task<IRestResponse> PostEulaAsync (string accessToken, System.String userId, AcceptEulaRequest request)
            {
                var _request = _restSharpSingletonBase.Factory.Create("emea/api/v1/userAccount/{userId}/eula", Method.POST);
                _request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
                _request.AddUrlSegment("userId", Convert.ToString(userId));
                _request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
                _request.AddHeader(new KeyValuePair<string, string>("applicationId", ExternalConfigurations.SharedConfig.Instance.ApplicationId));
                _request.AddBody(request);
                return await _helper.ExecuteTaskAsync(_request);
            }


            /// <summary>
            /// Removes the EULA record for userId with a DELETE and no body.
            /// </summary>
            public void DeleteEula (string accessToken, System.String userId, Action<DataResponseBase> success, Action<DataResponse<Exception>> ex)
            {
                var _request = _restSharpSingletonBase.Factory.Create("emea/api/v1/userAccount/{userId}/eula", Method.DELETE);
                _request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
                _request.AddUrlSegment("userId", Convert.ToString(userId));
                _request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
                _request.AddHeader(new KeyValuePair<string, string>("applicationId", ExternalConfigurations.SharedConfig.Instance.ApplicationId));
                _helper.ExecuteAsync(_request,success, ex);
            }

            public async Task<IRestResponse> DeleteEulaAsync (string accessToken, System.String userId)
            {
                var _request = _restSharpSingletonBase.Factory.Create("emea/api/v1/userAccount/{userId}/eula", Method.DELETE);
                _request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
                _request.AddUrlSegment("userId", Convert.ToString(userId));
                _request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
                _request.AddHeader(new KeyValuePair<string, string>("applicationId", ExternalConfigurations.SharedConfig.Instance.ApplicationId));
                return await _helper.ExecuteTaskAsync(_request);
            }

    }
}
