/*
 * Starts and completes a password reset at emea/api/v1/userAccount/passwordReset: a POST with a
 * ForgotPasswordRequest, then a PUT with a ResetPasswordRequest on the same path. Each exists as a
 * callback method that passes success and ex to the Helper and as an async method that returns the
 * Helper's IRestResponse. No request here adds an Authorization header; only applicationId from
 * SharedConfig is sent.
 */
using ExternalConfigurations;
using RestSharp.Shim;
using System;
using System.Threading.Tasks;
using RenleTec.WebApi.Models.EMEA.UserAccount.Requests;

namespace Lantalia.ApiWrapper
{
    public class UserAccountPasswordResetApi : IUserAccountPasswordResetApi
    {
        /// <summary>
        /// Supplies the Factory for every request; it is assigned once in the constructor.
        /// </summary>
        private RestSharpSingletonBase _restSharpSingletonBase;
        private readonly Helper _helper;

        /// <summary>
        /// Stores both dependencies unchecked, so a null one fails when the first request is built.
        /// </summary>
        public UserAccountPasswordResetApi(RestSharpSingletonBase restSharpSingletonBase, Helper helper)
        {
            _restSharpSingletonBase = restSharpSingletonBase;
            _helper = helper;
        }

        /// <summary>
        /// Sends the model both as a "request" form parameter with its ToString text and as the
        /// body.
        /// </summary>
        public void PostPasswordReset(ForgotPasswordRequest request, Action<DataResponseBase> success, Action<DataResponse<Exception>> ex)
        {
            IRestRequest requestPath = _restSharpSingletonBase.Factory.Create("emea/api/v1/userAccount/passwordReset", Method.POST);
            requestPath.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");

            // form params
            requestPath.AddParameter("request", Convert.ToString(request));

            // header params
            requestPath.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));

            // body params
            requestPath.AddBody(request);


            _helper.ExecuteAsync(requestPath, success, ex);
        }

        /// <summary>
        /// The $ on this path has no placeholders, so the path is the same as in the callback form;
        /// only the body is sent.
        /// </summary>
        public async Task<IRestResponse> PostPasswordResetAsync(ForgotPasswordRequest request)
        {
            IRestRequest requestPath = _restSharpSingletonBase.Factory.Create($"emea/api/v1/userAccount/passwordReset", Method.POST);
            requestPath.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");

            // header params
            requestPath.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));

            // body params
            requestPath.AddBody(request);

            return await _helper.ExecuteTaskAsync(requestPath);
        }

        /// <summary>
        /// Uses the same path as PostPasswordReset and is told apart only by the PUT method and the
        /// request type.
        /// </summary>
        public void PutPasswordReset(ResetPasswordRequest request, Action<DataResponseBase> success, Action<DataResponse<Exception>> ex)
        {
            IRestRequest requestPath = _restSharpSingletonBase.Factory.Create("emea/api/v1/userAccount/passwordReset", Method.PUT);
            requestPath.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");

            // form params
            requestPath.AddParameter("request", Convert.ToString(request));

            // header params
            requestPath.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));

            // body params
            requestPath.AddBody(request);


            _helper.ExecuteAsync(requestPath, success, ex);
        }

        /// <summary>
        /// Body-only counterpart of PutPasswordReset; the caller awaits the Helper's response.
        /// </summary>
        public async Task<IRestResponse> PutPasswordResetAsync(ResetPasswordRequest request)
        {
            IRestRequest requestPath = _restSharpSingletonBase.Factory.Create($"emea/api/v1/userAccount/passwordReset", Method.PUT);
            requestPath.DateFormat("yyyy-MM-ddTHH:mm:ssZzzzz");

            // header params
            requestPath.AddHeader(new System.Collections.Generic.KeyValuePair<string, string>("applicationId", SharedConfig.Instance.ApplicationId));

            // body params
            requestPath.AddBody(request);

            return await _helper.ExecuteTaskAsync(requestPath);
        }
    }
}
