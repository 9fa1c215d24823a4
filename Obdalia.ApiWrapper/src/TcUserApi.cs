/*
 * Sends the account recovery and password calls: a name reminder, a password reminder, a
 * verification code request, a reset with a code, and the signed-in password change. Each builds a
 * request on the shared factory with the JSON accept and content type headers and the configured
 * host. It puts its arguments in a string-to-string dictionary as the body and returns the
 * helper's response as is. Only the change call adds the session token; the other four send none.
 * The class keeps no state, so the code request and the reset are linked only by the username and
 * code the caller passes.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using RestSharp.Shim;
using ExternalConfigurations;

namespace Obdalia.ApiWrapper
{
    /// <summary>
    /// User name and password recovery, which need no session, and the password change, which does.
    /// </summary>
    public class TcUserApi : ITcUserApi
    {
        private RestSharpOAuthSingletonBase _restSharpOAuthSingletonBase;
        private TcApiHelper _helper;

        /// <summary>
        /// Neither argument is checked; a null one shows up only when a method first uses it.
        /// </summary>
        public TcUserApi(RestSharpOAuthSingletonBase restSharpOAuthSingletonBase, TcApiHelper helper)
        {
            _restSharpOAuthSingletonBase = restSharpOAuthSingletonBase;
            _helper = helper;
        }

        public async Task<IRestResponse> ForgotUsernameAsync(string email)
        {
            var forgotUsernameRequest = _restSharpOAuthSingletonBase.Factory.Create("domoweb/users/forgotUsername", Method.POST);
            forgotUsernameRequest.AddHeader(new KeyValuePair<string, string>("Accept", "application/json"));
            forgotUsernameRequest.AddHeader(new KeyValuePair<string, string>("Content-Type", "application/json"));
            forgotUsernameRequest.AddHeader(new KeyValuePair<string, string>("Host", SharedConfig.Instance.TcApiHost));
            // The dictionary's keys are the body's field names, here just email.
            forgotUsernameRequest.AddBody(new Dictionary<string, string> { { "email", email } });

            return await _helper.ExecuteTaskAsync(forgotUsernameRequest);
        }

        public async Task<IRestResponse> ForgotPasswordAsync(string name, string email)
        {
            var forgotPasswordRequest = _restSharpOAuthSingletonBase.Factory.Create("domoweb/users/forgotPassword", Method.POST);
            forgotPasswordRequest.AddHeader(new KeyValuePair<string, string>("Accept", "application/json"));
            forgotPasswordRequest.AddHeader(new KeyValuePair<string, string>("Content-Type", "application/json"));
            forgotPasswordRequest.AddHeader(new KeyValuePair<string, string>("Host", SharedConfig.Instance.TcApiHost));
            // The argument is called name here but is sent under the key username.
            forgotPasswordRequest.AddBody(new Dictionary<string, string> { { "username", name }, { "email", email } });

            return await _helper.ExecuteTaskAsync(forgotPasswordRequest);
        }

        public async Task<IRestResponse> ChangePasswordAsync(string accessToken, string oldPassword, string newPassword)
        {
            var changePasswordRequest = _restSharpOAuthSingletonBase.Factory.Create("domoweb/users/password", Method.PUT);
            changePasswordRequest.AddHeader(new KeyValuePair<string, string>("Accept", "application/json"));
            changePasswordRequest.AddHeader(new KeyValuePair<string, string>("Content-Type", "application/json"));
            changePasswordRequest.AddHeader(new KeyValuePair<string, string>("Host", SharedConfig.Instance.TcApiHost));
            changePasswordRequest.AddHeader(new KeyValuePair<string, string>("x-session-token", accessToken));
            // Both passwords go together in the body; the old one is not checked here, so a wrong
            // value surfaces only in the response.
            changePasswordRequest.AddBody(new Dictionary<string, string> { { "oldPassword", oldPassword }, { "newPassword", newPassword } });

            return await _helper.ExecuteTaskAsync(changePasswordRequest);
        }

        public async Task<IRestResponse> RequestVerificationCodeAsync(string username)
        {
            var verificationCodeRequest = _restSharpOAuthSingletonBase.Factory.Create("domoweb/users/verificationCode", Method.POST);
            verificationCodeRequest.AddHeader(new KeyValuePair<string, string>("Accept", "application/json"));
            verificationCodeRequest.AddHeader(new KeyValuePair<string, string>("Content-Type", "application/json"));
            verificationCodeRequest.AddHeader(new KeyValuePair<string, string>("Host", SharedConfig.Instance.TcApiHost));
            // Takes only the username, unlike the reminders, which both carry an email.
            verificationCodeRequest.AddBody(new Dictionary<string, string> { { "username", username } });

            return await _helper.ExecuteTaskAsync(verificationCodeRequest);
        }

        public async Task<IRestResponse> ResetPasswordAsync(string username, string verificationCode, string password)
        {
            // A PUT to the reset path, distinct from the password change's path
            // domoweb/users/password.
            var resetPasswordRequest = _restSharpOAuthSingletonBase.Factory.Create("domoweb/users/password/reset", Method.PUT);
            resetPasswordRequest.AddHeader(new KeyValuePair<string, string>("Accept", "application/json"));
            resetPasswordRequest.AddHeader(new KeyValuePair<string, string>("Content-Type", "application/json"));
            resetPasswordRequest.AddHeader(new KeyValuePair<string, string>("Host", SharedConfig.Instance.TcApiHost));
            // The verificationCode is sent as given, together with the username and the new
            // password, under the keys username, verificationCode and password.
            resetPasswordRequest.AddBody(new Dictionary<string, string> { { "username", username }, { "verificationCode", verificationCode }, { "password", password } });

            return await _helper.ExecuteTaskAsync(resetPasswordRequest);
        }
    }
}
