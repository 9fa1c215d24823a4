/*
 * Builds and sends account requests to paths under domoweb/accounts, plus one for
 * domoweb/gsmproviders. Each request comes from the factory held by the injected
 * RestSharpOAuthSingletonBase and is run by the shared TcApiHelper. Every method creates one
 * request, adds headers and, for calls made within a session, the caller's token in
 * x-session-token. It then attaches any body and returns the IRestResponse as received, without
 * inspecting it. The two account-creation methods Base64-encode the name, username and password
 * fields of the caller's object in place before it is added as the body. The activate call
 * authenticates with client credentials from SharedConfig rather than a session token.
 */
using System;
using System.Threading.Tasks;
using RestSharp.Shim;
using Obdalia.Api.Models.Account.Request;
using ExternalConfigurations;
using Obdalia.Api.Models.PanelInstall.Request;
using System.Collections.Generic;

namespace Obdalia.ApiWrapper
{
    public class TcAccountApi : ITcAccountApi
    {
        /// <summary>
        /// Supplies the request factory used by every method; it is set only in the constructor.
        /// </summary>
        private RestSharpOAuthSingletonBase _restSharpOAuthSingletonBase;
        /// <summary>
        /// Runs each built request; every method returns its result directly.
        /// </summary>
        private TcApiHelper _helper;

        public TcAccountApi(RestSharpOAuthSingletonBase restSharpOAuthSingletonBase, TcApiHelper helper)
        {
            _restSharpOAuthSingletonBase = restSharpOAuthSingletonBase;
            _helper = helper;
        }

		// accounts/code
		public async Task<IRestResponse> GenerateIdentificationCode(string accessToken, GenerateIdentificationCode generateIdCodeRequest)
		{
			// POSTs the caller's GenerateIdentificationCode object unchanged as the body, and
			// overrides Host with the configured TcApiHost.
			var genCodeReq = _restSharpOAuthSingletonBase.Factory.Create("domoweb/accounts/code", Method.POST);
			genCodeReq.AddHeader(new KeyValuePair<string, string>("Accept", "application/json"));
			genCodeReq.AddHeader(new KeyValuePair<string, string>("Content-Type", "application/json"));
			genCodeReq.AddHeader(new KeyValuePair<string, string>("Host", SharedConfig.Instance.TcApiHost));
			genCodeReq.AddHeader(new KeyValuePair<string, string>("x-session-token", accessToken));
			genCodeReq.AddBody(generateIdCodeRequest);

            return await _helper.ExecuteTaskAsync(genCodeReq);
		}

		// accounts/
		public async Task<IRestResponse> CreateAccountAsync(CreateAccount createAccountRequest)
		{
			// This PUT carries only a Content-Type header, with no session token or Authorization
			// header.
			var createAccountBasicRequest = _restSharpOAuthSingletonBase.Factory.Create("domoweb/accounts", Method.PUT);
			createAccountBasicRequest.AddHeader(new KeyValuePair<string, string>("Content-Type", "application/json"));
			// The caller's instance is overwritten field by field. Passing the same CreateAccount
			// again would encode the already-encoded text: a firstname that became its Base64 form
			// here would be encoded a second time on a retry.
			createAccountRequest.firstname = TcApiHelper.Base64Encode(createAccountRequest.firstname);
			createAccountRequest.lastname = TcApiHelper.Base64Encode(createAccountRequest.lastname);
			createAccountRequest.username = TcApiHelper.Base64Encode(createAccountRequest.username);
			createAccountRequest.password = TcApiHelper.Base64Encode(createAccountRequest.password);
			createAccountBasicRequest.AddBody(createAccountRequest);
            return await _helper.ExecuteTaskAsync(createAccountBasicRequest);
		}

		//accounts/activate
		public async Task<IRestResponse> CreateAccountPartitionAsync(CreateAccount createAccountRequest)
		{
			var createAccountPartitionRequest = _restSharpOAuthSingletonBase.Factory.Create("domoweb/accounts/activate", Method.PUT);
			createAccountPartitionRequest.AddHeader(new KeyValuePair<string, string>("Content-Type", "application/json"));
			// Authorization comes from the configured client id and app secret, combined by
			// TcApiHelper.EncodeCredentialsBase64, instead of a session token.
			createAccountPartitionRequest.AddHeader(new KeyValuePair<string, string>("Authorization", TcApiHelper.EncodeCredentialsBase64(SharedConfig.Instance.TcClientId, SharedConfig.Instance.TcAppSecret)));
			// Same in-place encoding as in CreateAccountAsync, so a reused instance is encoded
			// twice here as well.
			createAccountRequest.firstname = TcApiHelper.Base64Encode(createAccountRequest.firstname);
			createAccountRequest.lastname = TcApiHelper.Base64Encode(createAccountRequest.lastname);
			createAccountRequest.username = TcApiHelper.Base64Encode(createAccountRequest.username);
			createAccountRequest.password = TcApiHelper.Base64Encode(createAccountRequest.password);
			createAccountPartitionRequest.AddBody(createAccountRequest);

			return await _helper.ExecuteTaskAsync(createAccountPartitionRequest);
		}

		// accounts/details
		public async Task<IRestResponse> GetAccountAsync(string accessToken)
		{
			// A GET with headers only; the session token alone decides which account's details are
			// asked for.
			var getAccountinfoRequest = _restSharpOAuthSingletonBase.Factory.Create("domoweb/accounts/details", Method.GET);
			getAccountinfoRequest.AddHeader(new KeyValuePair<string, string>("Accept", "application/json"));
			getAccountinfoRequest.AddHeader(new KeyValuePair<string, string>("Content-Type", "application/json"));
			getAccountinfoRequest.AddHeader(new KeyValuePair<string, string>("Host", SharedConfig.Instance.TcApiHost));
			getAccountinfoRequest.AddHeader(new KeyValuePair<string, string>("x-session-token", accessToken));

			return await _helper.ExecuteTaskAsync(getAccountinfoRequest);
		}

		// accounts/validate/smsCode
		public async Task<IRestResponse> SetSmsNotifcations(string accessToken, string activationCode)
		{
			var smsConfirmationRequest = _restSharpOAuthSingletonBase.Factory.Create("domoweb/accounts/validate/smsCode", Method.POST);
			smsConfirmationRequest.AddHeader(new KeyValuePair<string, string>("Accept", "application/json"));
			smsConfirmationRequest.AddHeader(new KeyValuePair<string, string>("Content-Type", "application/json"));
			smsConfirmationRequest.AddHeader(new KeyValuePair<string, string>("Host", SharedConfig.Instance.TcApiHost));
			smsConfirmationRequest.AddHeader(new KeyValuePair<string, string>("x-session-token", accessToken));
			// The code travels inside a KeyValue whose key is "smsCode", so the body names the
			// field as well as carrying the value.
			smsConfirmationRequest.AddBody(new KeyValue()
			{
				key = "smsCode",
				value = activationCode
			});

			return await _helper.ExecuteTaskAsync(smsConfirmationRequest);
		}

		// gsmproviders
		public async Task<IRestResponse> GetGsmProvidersAsync(string accessToken)
        {
			// Only Content-Type and the session token are set here; no Accept or Host header is
			// added.
			var command = _restSharpOAuthSingletonBase.Factory.Create("domoweb/gsmproviders", Method.GET);
			command.AddHeader(new KeyValuePair<string, string>("Content-Type", "application/json"));
			command.AddHeader(new KeyValuePair<string, string>("x-session-token", accessToken));

			return await _helper.ExecuteTaskAsync(command);
        }
    }
}
