/*
 * Drives the panel's configuration session on the server through six calls: one GET for its status
 * and five PUTs that set it up, start, continue, commit or cancel it. Each call builds a request
 * on the shared factory and adds the JSON accept and content type headers, the host from the
 * shared configuration and the session token. It then awaits the helper's response without reading
 * it. Only the init call has a body; the others are bare requests whose path alone names the step.
 * The class keeps no state, so the order of the steps rests with the caller, and the session token
 * is all that ties them together.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using RestSharp.Shim;
using ExternalConfigurations;
using Obdalia.Api.Models.PanelInstall.Request;

namespace Obdalia.ApiWrapper
{
    /// <summary>
    /// The panel installation steps: init with the GSM and time zone settings, start, continue, commit or cancel, and the status polled between them.
    /// </summary>
    public class TcPanelInstallApi : ITcPanelInstallApi
    {
        /// <summary>
        /// Supplies the request factory every call here builds its request with.
        /// </summary>
        private RestSharpOAuthSingletonBase _restSharpOAuthSingletonBase;
        /// <summary>
        /// Sends each built request; every method returns its result as is.
        /// </summary>
        private TcApiHelper _helper;

        /// <summary>
        /// Neither argument is checked; a null one shows up only when a method first uses it.
        /// </summary>
        public TcPanelInstallApi(RestSharpOAuthSingletonBase restSharpOAuthSingletonBase, TcApiHelper helper)
        {
            _restSharpOAuthSingletonBase = restSharpOAuthSingletonBase;
            _helper = helper;
        }

        /// <summary>
        /// The three strings are passed into the body without any check here.
        /// </summary>
        public async Task<IRestResponse> PutPanelConfigInitAsync(string accessToken, string GsmVoiceNumber, string GsmProvider, string TimeZone)
        {
            var initRequest = _restSharpOAuthSingletonBase.Factory.Create("domoweb/panel/config/init", Method.PUT);
            initRequest.AddHeader(new KeyValuePair<string, string>("Accept", "application/json"));
            initRequest.AddHeader(new KeyValuePair<string, string>("Content-Type", "application/json"));
            // SharedConfig.Instance is read on each call, so a host changed in the configuration
            // applies from the next request.
            initRequest.AddHeader(new KeyValuePair<string, string>("Host", SharedConfig.Instance.TcApiHost));
            initRequest.AddHeader(new KeyValuePair<string, string>("x-session-token", accessToken));
            // The settings travel as a list of key/value pairs, not as named fields:
            // gsmVoiceNumber, gsmProvider and timezone, in that order, each holding the matching
            // argument.
            initRequest.AddBody(new PanelInstall
            {
                keyValues = new List<KeyValue>
                {
                    new KeyValue { key = "gsmVoiceNumber", value = GsmVoiceNumber },
                    new KeyValue { key = "gsmProvider", value = GsmProvider },
                    new KeyValue { key = "timezone", value = TimeZone }
                }
            });

            return await _helper.ExecuteTaskAsync(initRequest);
        }

        public async Task<IRestResponse> PutPanelConfigStartAsync(string accessToken)
        {
            var startRequest = _restSharpOAuthSingletonBase.Factory.Create("domoweb/panel/config/start", Method.PUT);
            startRequest.AddHeader(new KeyValuePair<string, string>("Accept", "application/json"));
            startRequest.AddHeader(new KeyValuePair<string, string>("Content-Type", "application/json"));
            startRequest.AddHeader(new KeyValuePair<string, string>("Host", SharedConfig.Instance.TcApiHost));
            startRequest.AddHeader(new KeyValuePair<string, string>("x-session-token", accessToken));

            return await _helper.ExecuteTaskAsync(startRequest);
        }

        /// <summary>
        /// Cancel and commit are separate endpoints; nothing here stops a caller from sending both,
        /// or neither, after a start.
        /// </summary>
        public async Task<IRestResponse> PutPanelConfigCancelAsync(string accessToken)
        {
            var cancelRequest = _restSharpOAuthSingletonBase.Factory.Create("domoweb/panel/config/cancel", Method.PUT);
            cancelRequest.AddHeader(new KeyValuePair<string, string>("Accept", "application/json"));
            cancelRequest.AddHeader(new KeyValuePair<string, string>("Content-Type", "application/json"));
            cancelRequest.AddHeader(new KeyValuePair<string, string>("Host", SharedConfig.Instance.TcApiHost));
            cancelRequest.AddHeader(new KeyValuePair<string, string>("x-session-token", accessToken));

            return await _helper.ExecuteTaskAsync(cancelRequest);
        }

        public async Task<IRestResponse> PutPanelConfigCommitAsync(string accessToken)
        {
            var commitRequest = _restSharpOAuthSingletonBase.Factory.Create("domoweb/panel/config/commit", Method.PUT);
            commitRequest.AddHeader(new KeyValuePair<string, string>("Accept", "application/json"));
            commitRequest.AddHeader(new KeyValuePair<string, string>("Content-Type", "application/json"));
            commitRequest.AddHeader(new KeyValuePair<string, string>("Host", SharedConfig.Instance.TcApiHost));
            commitRequest.AddHeader(new KeyValuePair<string, string>("x-session-token", accessToken));

            return await _helper.ExecuteTaskAsync(commitRequest);
        }

        /// <summary>
        /// A GET with no body; it is sent the same way as the PUTs, and reading the status from the
        /// response is left to the caller.
        /// </summary>
        public async Task<IRestResponse> GetPanelConfigStatusAsync(string accessToken)
        {
            var statusRequest = _restSharpOAuthSingletonBase.Factory.Create("domoweb/panel/config/status", Method.GET);
            statusRequest.AddHeader(new KeyValuePair<string, string>("Accept", "application/json"));
            statusRequest.AddHeader(new KeyValuePair<string, string>("Content-Type", "application/json"));
            statusRequest.AddHeader(new KeyValuePair<string, string>("Host", SharedConfig.Instance.TcApiHost));
            statusRequest.AddHeader(new KeyValuePair<string, string>("x-session-token", accessToken));

            return await _helper.ExecuteTaskAsync(statusRequest);
        }

        public async Task<IRestResponse> PutPanelConfigContinueAsync(string accessToken)
        {
            var continueRequest = _restSharpOAuthSingletonBase.Factory.Create("domoweb/panel/config/continue", Method.PUT);
            continueRequest.AddHeader(new KeyValuePair<string, string>("Accept", "application/json"));
            continueRequest.AddHeader(new KeyValuePair<string, string>("Content-Type", "application/json"));
            continueRequest.AddHeader(new KeyValuePair<string, string>("Host", SharedConfig.Instance.TcApiHost));
            continueRequest.AddHeader(new KeyValuePair<string, string>("x-session-token", accessToken));

            return await _helper.ExecuteTaskAsync(continueRequest);
        }
    }
}
