/*
 * Manages a user account's friend list at emea/api/v1/userAccount/{userId}/friend: add (POST),
 * list (GET), update (PUT) and remove (DELETE). Each operation has a callback form routed through
 * Helper.ExecuteAsync and an Async form that awaits Helper.ExecuteTaskAsync and returns the
 * IRestResponse. Add and list fill userId through a path placeholder. Update and remove build the
 * full path by string concatenation, with friendId as a query parameter. Each call creates its own
 * request, so nothing is shared between calls except the two injected objects.
 */
using RestSharp.Shim;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using RenleTec.WebApi.Models.EMEA.UserAccount.Requests;
using RenleTec.WebApi.Models.EMEA.UserAccount.Responses;

namespace Lantalia.ApiWrapper
{
    public class FriendApi : IFriendApi
    {
        /// <summary>
        /// Source of the request factory. It is assigned only by the constructor.
        /// </summary>
        private RestSharpSingletonBase _restSharpSingletonBase;
            private readonly Helper _helper;

            public FriendApi(RestSharpSingletonBase restSharpSingletonBase, Helper helper)
            {
                _restSharpSingletonBase = restSharpSingletonBase;
                _helper = helper;

            }

            /// <summary>
            /// Adds a friend for userId using request as the POST body. Unlike PutFriend and
            /// DeleteFriend, its success callback receives the IRestResponse wrapped in
            /// DataResponse.
            /// </summary>
            public void PostFriend (string accessToken, System.String userId, NewFriendRequest request, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex)
            {
                var _request = _restSharpSingletonBase.Factory.Create("emea/api/v1/userAccount/{userId}/friend", Method.POST);
                _request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
                _request.AddUrlSegment("userId", Convert.ToString(userId));
                _request.AddParameter("request", Convert.ToString(request));
                _request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
                _request.AddHeader(new KeyValuePair<string, string>("applicationId", ExternalConfigurations.SharedConfig.Instance.ApplicationId));
                // The NewFriendRequest goes to AddBody as the payload.
                _request.AddBody(request);
                _helper.ExecuteAsync(_request,success, ex);
            }

            /// <summary>
            /// Awaitable twin of PostFriend, returning the response for the caller to inspect.
            /// </summary>
            public async Task<IRestResponse> PostFriendAsync (string accessToken, System.String userId, NewFriendRequest request)
            {
                var _request = _restSharpSingletonBase.Factory.Create("emea/api/v1/userAccount/{userId}/friend", Method.POST);
                _request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
                _request.AddUrlSegment("userId", Convert.ToString(userId));
                _request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
                _request.AddHeader(new KeyValuePair<string, string>("applicationId", ExternalConfigurations.SharedConfig.Instance.ApplicationId));
                _request.AddBody(request);
                return await _helper.ExecuteTaskAsync(_request);
            }


            /// <summary>
            /// Lists the friends of userId. The result arrives through success or ex, never as a
            /// return value.
            /// </summary>
            public void GetFriend (string accessToken, System.String userId, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex)
            {
                var _request = _restSharpSingletonBase.Factory.Create("emea/api/v1/userAccount/{userId}/friend", Method.GET);
                _request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
                _request.AddUrlSegment("userId", Convert.ToString(userId));
                _request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
                _request.AddHeader(new KeyValuePair<string, string>("applicationId", ExternalConfigurations.SharedConfig.Instance.ApplicationId));
                _helper.ExecuteAsync(_request,success, ex);
            }

            /// <summary>
            /// Awaitable twin of GetFriend.
            /// </summary>
            public async Task<IRestResponse> GetFriendAsync (string accessToken, System.String userId)
            {
                var _request = _restSharpSingletonBase.Factory.Create("emea/api/v1/userAccount/{userId}/friend", Method.GET);
                _request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
                _request.AddUrlSegment("userId", Convert.ToString(userId));
                _request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
                _request.AddHeader(new KeyValuePair<string, string>("applicationId", ExternalConfigurations.SharedConfig.Instance.ApplicationId));
                return await _helper.ExecuteTaskAsync(_request);
            }


            /// <summary>
            /// Updates one friend entry, chosen by friendId, with request as the PUT body.
            /// </summary>
            public void PutFriend (string accessToken, System.String userId, System.String friendId, UpdateFriendRequest request, Action<DataResponseBase> success, Action<DataResponse<Exception>> ex)
            {
                // The path is built by concatenation, not from a template, so no AddUrlSegment
                // follows. userId "7" and friendId "9" give
                // "emea/api/v1/userAccount/7/friend?friendId=9". A null friendId concatenates as
                // empty, giving "?friendId=".
                var _request = _restSharpSingletonBase.Factory.Create("emea/api/v1/userAccount/" + userId + "/friend?friendId=" + friendId, Method.PUT);
                _request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
                _request.AddParameter("request", Convert.ToString(request));
                _request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
                _request.AddHeader(new KeyValuePair<string, string>("applicationId", ExternalConfigurations.SharedConfig.Instance.ApplicationId));
                // The UpdateFriendRequest object is passed to AddBody as the payload.
                _request.AddBody(request);
                _helper.ExecuteAsync(_request,success, ex);
            }

            /// <summary>
            /// Awaitable twin of PutFriend, building the same concatenated path.
            /// </summary>
            public async Task<IRestResponse> PutFriendAsync (string accessToken, System.String userId, System.String friendId, UpdateFriendRequest request)
            {
                var _request = _restSharpSingletonBase.Factory.Create("emea/api/v1/userAccount/" + userId + "/friend?friendId=" + friendId, Method.PUT);
                _request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
                _request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
                _request.AddHeader(new KeyValuePair<string, string>("applicationId", ExternalConfigurations.SharedConfig.Instance.ApplicationId));
                _request.AddBody(request);
                return await _helper.ExecuteTaskAsync(_request);
            }


            /// <summary>
            /// Removes the friend given by friendId from userId's list. No body is sent.
            /// </summary>
            public void DeleteFriend (string accessToken, System.String userId, System.String friendId, Action<DataResponseBase> success, Action<DataResponse<Exception>> ex)
            {
                // Uses the same concatenated path and query shape as PutFriend.
                var _request = _restSharpSingletonBase.Factory.Create("emea/api/v1/userAccount/" + userId + "/friend?friendId=" + friendId, Method.DELETE);
                _request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
                _request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
                _request.AddHeader(new KeyValuePair<string, string>("applicationId", ExternalConfigurations.SharedConfig.Instance.ApplicationId));
                _helper.ExecuteAsync(_request,success, ex);
            }

            /// <summary>
            /// Awaitable twin of DeleteFriend.
            /// </summary>
            public async Task<IRestResponse> DeleteFriendAsync (string accessToken, System.String userId, System.String friendId)
            {
                var _request = _restSharpSingletonBase.Factory.Create("emea/api/v1/userAccount/" + userId + "/friend?friendId=" + friendId, Method.DELETE);
                _request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
                _request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
                _request.AddHeader(new KeyValuePair<string, string>("applicationId", ExternalConfigurations.SharedConfig.Instance.ApplicationId));
                return await _helper.ExecuteTaskAsync(_request);
            }

    }
}
