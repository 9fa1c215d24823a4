/*
 * Wraps the user-account resource at emea/api/v1/userAccount in paired methods. The void form
 * hands the request and the caller's success and ex callbacks to the Helper, and the async form
 * awaits the Helper and returns its IRestResponse. Each method gets a request from the factory,
 * sets one date format and adds the applicationId header from SharedConfig. The account is picked
 * by one query value (userId, passwordResetKey or activationKey), or by no query at all in
 * GetUserAccount. Account creation and the lookup by reset key send no Authorization header; every
 * other method does.
 */
using ExternalConfigurations;
using RestSharp.Shim;
using System;
using System.Threading.Tasks;
using RenleTec.WebApi.Models.EMEA.UserAccount.Requests;

namespace Lantalia.ApiWrapper
{
    public class UserAccountApi : IUserAccountApi
    {
        /// <summary>
        /// Supplies the Factory used by every method; it is set only in the constructor.
        /// </summary>
        private RestSharpSingletonBase _restSharpSingletonBase;
        private readonly Helper _helper;

        /// <summary>
        /// No null checks, so a missing dependency fails only when the first request is built.
        /// </summary>
        public UserAccountApi(RestSharpSingletonBase restSharpSingletonBase, Helper helper)
        {
            _restSharpSingletonBase = restSharpSingletonBase;
            _helper = helper;
        }

        /// <summary>
        /// Looks the account up by user id; its callback receives a
        /// DataResponse&lt;IRestResponse&gt;, whereas the PUT and DELETE callbacks below receive a
        /// DataResponseBase.
        /// </summary>
        public void GetUserAccountByUserId(string accessToken, string userId, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex)
        {
            // The id is interpolated into the query, e.g. userId "42" gives
            // emea/api/v1/userAccount?userId=42; a null id leaves the value empty.
            IRestRequest request = _restSharpSingletonBase.Factory.Create($"emea/api/v1/userAccount?userId={userId}", Method.GET);
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");

            // header params
            request.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            // Both headers are added on every call; a null accessToken still produces an
            // Authorization header, whose value is "bearer " alone.
            request.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));


            // The void return means the outcome reaches the caller only through success or ex,
            // which are passed on to the Helper.
            _helper.ExecuteAsync(request, success, ex);
        }

        /// <summary>
        /// Builds the same request as GetUserAccountByUserId, but the caller awaits the result
        /// instead of passing callbacks.
        /// </summary>
        public async Task<IRestResponse> GetUserAccountByUserIdAsync(string accessToken, string userId)
        {
            IRestRequest request = _restSharpSingletonBase.Factory.Create($"emea/api/v1/userAccount?userId={userId}", Method.GET);
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");

            // header params
            request.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            request.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));

            // Returns whatever IRestResponse the Helper's task produces; nothing here inspects its
            // status or content.
            return await _helper.ExecuteTaskAsync(request);
        }

        /// <summary>
        /// Same path with no query value, so this request differs from the by-id lookup only in its
        /// missing userId.
        /// </summary>
        public void GetUserAccount(string accessToken, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex)
        {
            IRestRequest request = _restSharpSingletonBase.Factory.Create("emea/api/v1/userAccount", Method.GET);
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");

            // header params
            request.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            request.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));


            _helper.ExecuteAsync(request, success, ex);
        }

        public async Task<IRestResponse> GetUserAccountAsync(string accessToken)
        {
            // The $ prefix has no placeholders here, so the path is the same one GetUserAccount
            // uses.
            IRestRequest request = _restSharpSingletonBase.Factory.Create($"emea/api/v1/userAccount", Method.GET);
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");

            // header params
            request.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            request.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));

            return await _helper.ExecuteTaskAsync(request);
        }

        /// <summary>
        /// Only the applicationId header is added and no Authorization, so no token is needed to
        /// build this lookup.
        /// </summary>
        public void GetUserAccountByPasswordResetKey(string passwordResetKey, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex)
        {
            IRestRequest request = _restSharpSingletonBase.Factory.Create($"emea/api/v1/userAccount?passwordResetKey={passwordResetKey}", Method.GET);
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");

            // header params
            request.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));


            _helper.ExecuteAsync(request, success, ex);
        }

        public async Task<IRestResponse> GetUserAccountByPasswordResetKeyAsync(string passwordResetKey)
        {
            // The reset key is interpolated into the query, e.g. key "k1" gives
            // emea/api/v1/userAccount?passwordResetKey=k1.
            IRestRequest request = _restSharpSingletonBase.Factory.Create($"emea/api/v1/userAccount?passwordResetKey={passwordResetKey}", Method.GET);
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");

            // header params
            request.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));

            return await _helper.ExecuteTaskAsync(request);
        }

        /// <summary>
        /// Unlike the reset-key lookup, this activation-key lookup also adds the bearer header.
        /// </summary>
        public void GetUserAccountByActivationKey(string accessToken, string activationKey, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex)
        {
            IRestRequest request = _restSharpSingletonBase.Factory.Create($"emea/api/v1/userAccount?activationKey={activationKey}", Method.GET);
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");

            // header params
            request.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            request.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));


            _helper.ExecuteAsync(request, success, ex);
        }

        public async Task<IRestResponse> GetUserAccountByActivationKeyAsync(string accessToken, string activationKey)
        {
            IRestRequest request = _restSharpSingletonBase.Factory.Create($"emea/api/v1/userAccount?activationKey={activationKey}", Method.GET);
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");

            // header params
            request.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            request.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));

            return await _helper.ExecuteTaskAsync(request);
        }

        /// <summary>
        /// The callback form sends newAccount twice, as a "newAccount" form parameter holding its
        /// ToString text and as the request body; no Authorization header is added.
        /// </summary>
        public void PostUserAccount(NewAccountRequest newAccount, Action<DataResponse<IRestResponse>> success, Action<DataResponse<Exception>> ex)
        {
            IRestRequest request = _restSharpSingletonBase.Factory.Create("emea/api/v1/userAccount", Method.POST);
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");

            // form params
            request.AddParameter("newAccount", Convert.ToString(newAccount));

            // header params
            request.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));

            // body params
            request.AddBody(newAccount);


            _helper.ExecuteAsync(request, success, ex);
        }

        /// <summary>
        /// Sends newAccount only as the body, without the form parameter that the callback form
        /// adds.
        /// </summary>
        public async Task<IRestResponse> PostUserAccountAsync(NewAccountRequest newAccount)
        {
            IRestRequest request = _restSharpSingletonBase.Factory.Create($"emea/api/v1/userAccount", Method.POST);
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");

            // header params
            request.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));

            // body params
            request.AddBody(newAccount);

            return await _helper.ExecuteTaskAsync(request);
        }

        /// <summary>
        /// Targets the account by userId in the query and, like PostUserAccount, sends the edit
        /// both as a form parameter and as the body; success receives a DataResponseBase.
        /// </summary>
        public void PutUserAccount(string accessToken, string userId, EditAccountRequest updatedUserAccount, Action<DataResponseBase> success, Action<DataResponse<Exception>> ex)
        {
            IRestRequest request = _restSharpSingletonBase.Factory.Create($"emea/api/v1/userAccount?userId={userId}", Method.PUT);
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");

            // form params
            request.AddParameter("updatedUserAccount", Convert.ToString(updatedUserAccount));

            // header params
            request.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            request.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));

            // body params
            request.AddBody(updatedUserAccount);


            _helper.ExecuteAsync(request, success, ex);
        }

        /// <summary>
        /// Body-only counterpart of PutUserAccount that returns the Helper's response.
        /// </summary>
        public async Task<IRestResponse> PutUserAccountAsync(string accessToken, string userId, EditAccountRequest updatedUserAccount)
        {
            IRestRequest request = _restSharpSingletonBase.Factory.Create($"emea/api/v1/userAccount?userId={userId}", Method.PUT);
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");

            // header params
            request.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            request.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));

            // body params
            request.AddBody(updatedUserAccount);

            return await _helper.ExecuteTaskAsync(request);
        }

        /// <summary>
        /// Sends no body; the account is chosen only by the userId query value, so a null userId
        /// yields ?userId= with nothing after it.
        /// </summary>
        public void DeleteUserAccount(string accessToken, string userId, Action<DataResponseBase> success, Action<DataResponse<Exception>> ex)
        {
            IRestRequest request = _restSharpSingletonBase.Factory.Create($"emea/api/v1/userAccount?userId={userId}", Method.DELETE);
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");

            // header params
            request.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            request.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));


            _helper.ExecuteAsync(request, success, ex);
        }

        /// <summary>
        /// Awaitable counterpart of DeleteUserAccount, with the same path and headers.
        /// </summary>
        public async Task<IRestResponse> DeleteUserAccountAsync(string accessToken, string userId)
        {
            IRestRequest request = _restSharpSingletonBase.Factory.Create($"emea/api/v1/userAccount?userId={userId}", Method.DELETE);
            request.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");

            // header params
            request.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("Authorization", "bearer " + accessToken));
            request.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));

            return await _helper.ExecuteTaskAsync(request);
        }
    }
}
