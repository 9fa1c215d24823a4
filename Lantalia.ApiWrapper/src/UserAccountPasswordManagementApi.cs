/*
 * Changes a user's password by PUT to emea/api/v1/userAccount/{userId}/password, in a callback
 * form routed through the Helper and an awaitable form that returns its IRestResponse. The path
 * keeps {userId} as a placeholder that AddUrlSegment binds by name. Each request carries the
 * bearer token and the applicationId header.
 */
using ExternalConfigurations;
using RestSharp.Shim;
using System;
using System.Threading.Tasks;
using RenleTec.WebApi.Models.EMEA.UserAccount.Requests;

namespace Lantalia.ApiWrapper
{
    public class UserAccountPasswordManagementApi : IUserAccountPasswordManagementApi
    {
        private RestSharpSingletonBase _restSharpSingletonBase;
        private readonly Helper _helper;

        public UserAccountPasswordManagementApi(RestSharpSingletonBase restSharpSingletonBase, Helper helper)
        {
            _restSharpSingletonBase = restSharpSingletonBase;
            _helper = helper;
        }

        /// <summary>
        /// The ChangePasswordRequest is sent both as a "request" form parameter holding its
        /// ToString text and as the body.
        /// </summary>
        public void PutPassword(string accessToken, string userId, ChangePasswordRequest request, Action<DataResponseBase> success, Action<DataResponse<Exception>> ex)
        {
            // The string has no $ prefix, so {userId} stays a literal placeholder for the segment
            // step below to bind; userId "42" ends up as emea/api/v1/userAccount/42/password.
            IRestRequest requestPath = _restSharpSingletonBase.Factory.Create("emea/api/v1/userAccount/{userId}/password", Method.PUT);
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
        /// Sends the model only as the body and hands back the Helper's response for the caller to
        /// await.
        /// </summary>
        public async Task<IRestResponse> PutPasswordAsync(string accessToken, string userId, ChangePasswordRequest request)
        {
            IRestRequest requestPath = _restSharpSingletonBase.Factory.Create("emea/api/v1/userAccount/{userId}/password", Method.PUT);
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
    }
}
