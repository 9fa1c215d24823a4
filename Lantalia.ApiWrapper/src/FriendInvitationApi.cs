/*
 * Asks the service to resend a friend invitation, using a PUT with no body to
 * emea/api/v1/userAccount/{userId}/friend/{friendId}/resend. The request can go out through a
 * callback (Helper.ExecuteAsync) or be awaited (Helper.ExecuteTaskAsync).
 */
using RestSharp.Shim;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Lantalia.ApiWrapper
{
    public class FriendInvitationApi : IFriendInvitationApi
    {
        /// <summary>
        /// Provides the request factory. It is set only in the constructor.
        /// </summary>
        private RestSharpSingletonBase _restSharpSingletonBase;
            private readonly Helper _helper;

            public FriendInvitationApi(RestSharpSingletonBase restSharpSingletonBase, Helper helper)
            {
                _restSharpSingletonBase = restSharpSingletonBase;
                _helper = helper;

            }

            /// <summary>
            /// Reports completion through success as DataResponseBase, or failure through ex.
            /// </summary>
            public void PutResend (string accessToken, System.String userId, System.String friendId, Action<DataResponseBase> success, Action<DataResponse<Exception>> ex)
            {
                // Both IDs are path placeholders here, unlike FriendApi, which passes friendId as
                // a query value.
                var _request = _restSharpSingletonBase.Factory.Create("emea/api/v1/userAccount/{userId}/friend/{friendId}/resend", Method.PUT);
                _request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
                _request.AddUrlSegment("userId", Convert.ToString(userId));
                // Fills the second placeholder, so userId "7" and friendId "9" resolve to
                // "emea/api/v1/userAccount/7/friend/9/resend".
                _request.AddUrlSegment("friendId", Convert.ToString(friendId));
                _request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
                _request.AddHeader(new KeyValuePair<string, string>("applicationId", ExternalConfigurations.SharedConfig.Instance.ApplicationId));
                _helper.ExecuteAsync(_request,success, ex);
            }

            /// <summary>
            /// Awaitable twin of PutResend, returning the IRestResponse.
            /// </summary>
            public async Task<IRestResponse> PutResendAsync (string accessToken, System.String userId, System.String friendId)
            {
                var _request = _restSharpSingletonBase.Factory.Create("emea/api/v1/userAccount/{userId}/friend/{friendId}/resend", Method.PUT);
                _request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");
                _request.AddUrlSegment("userId", Convert.ToString(userId));
                _request.AddUrlSegment("friendId", Convert.ToString(friendId));
                _request.AddHeader(new KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
                _request.AddHeader(new KeyValuePair<string, string>("applicationId", ExternalConfigurations.SharedConfig.Instance.ApplicationId));
                return await _helper.ExecuteTaskAsync(_request);
            }
        }
}
