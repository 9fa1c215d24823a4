/*
 * Reads and commands a security panel through a panel API and turns each HTTP reply into a
 * response object with a status or an error code. GetSecuritySystemStatus asks the panel for its
 * status and gets back a command id. If the reply's statusCode is 0, it polls that command every
 * five seconds through PollForSystemStatus until the command completes. The completed command's
 * errorCode becomes an alarm status, which is kept in a field and then copied into the response.
 * The instance fields pollCount and _securityAlarmStatus are shared by these two methods, and the
 * tracker is told when a command starts and when polling returns.
 */
using Honeywell.DataServices.Common.Facades;
using Honeywell.DataServices.Common.Facades.Models;
using Honeywell.DataServices.Tc.Facade.Models.General;
using Honeywell.DataServices.Tc.Facade.Models.SecurityStatus.Request;
using Honeywell.DataServices.Tc.Facade.Models.SecurityStatus.Response;
using RestSharp.Shim;
using System;
using System.Threading;
using System.Threading.Tasks;
using Obdalia.Api.Models.Panel.Response;
using Obdalia.Api.Models.PanelInstall.Request;
using Obdalia.ApiWrapper;
using Lantalia.DataServices.Facades.Interfaces;
using SecurityAlarmStatus = Honeywell.DataServices.Tc.Facade.Models.SecurityStatus.Response.SecurityAlarmStatus;

namespace Honeywell.DataServices.Tc.FacadeApi
{
    public class SecuritySystemStatusFacade : FacadeBase, ISecuritySystemStatusFacade
    {
        private readonly ITcPanelApi _panelApi;
        /// <summary>
        /// Counts poll attempts for the current status request and is reset to 0 just before
        /// polling starts. It is incremented before the limit check, so calls 1 to 50 each make a
        /// request and call 51 returns false. That allows at most 50 status requests, with 49
        /// five-second waits between them.
        /// </summary>
        private int pollCount = 0;
        /// <summary>
        /// Written by PollForSystemStatus only when a command completes, and read by
        /// GetSecuritySystemStatus only after polling returns true.
        /// </summary>
        private SecurityAlarmStatus _securityAlarmStatus;
        private readonly ISecuritySystemStatusTrackerFacade _securitySystemStatusTracker;

        public SecuritySystemStatusFacade(ITcPanelApi panelApi,
             ISecuritySystemStatusTrackerFacade securitySystemStatusTracker
            )
        {
            _panelApi = panelApi;
            _securitySystemStatusTracker = securitySystemStatusTracker;
        }

        /// <summary>
        /// Returns true only when the panel reports statusCode 2 for the command. A non-200 reply,
        /// an unexpected statusCode, an exception, the attempt limit or cancellation each give
        /// false. Waiting states recurse, so each retry adds one level of awaited call.
        /// </summary>
        private async Task<bool> PollForSystemStatus(string accecssToken, string command, int id, CancellationToken token)
        {
            pollCount++;
            if (pollCount > 50 || token.IsCancellationRequested == true)
            {
                return false;
            }
            try
            {
                IRestResponse response = await _panelApi.GetPanelCommandStatusAsync(accecssToken, command, id);
                if (response.StatusCode == 200)
                {
                    PanelStatus panelStatus = Newtonsoft.Json.JsonConvert.DeserializeObject<PanelStatus>(response.Content);
                    // Any status code other than 0, 1 or 2 is treated as a failed poll and
                    // returns false.
                    switch (panelStatus.statusCode)
                    {
                        case 0: // waiting
                        case 1:
                            // The delay does not take the token, so a cancellation is only noticed
                            // at the start of the next recursive call.
                            await Task.Delay(5000);
                            return await PollForSystemStatus(accecssToken, command, id, token);
                        case 2: // complete 

                            // Every errorCode, including ones not listed, leads to a true result;
                            // an unrecognised errorCode yields Unknown rather than a failure.
                            switch (panelStatus.errorCode)
                            {
                                case 100:
                                    _securityAlarmStatus = SecurityAlarmStatus.Disarmed;
                                    break;
                                case 101:
                                    _securityAlarmStatus = SecurityAlarmStatus.Armed;
                                    break;
                                case 102:
                                    _securityAlarmStatus = SecurityAlarmStatus.PartiallyArmed;
                                    break;
                                default:
                                    _securityAlarmStatus = SecurityAlarmStatus.Unknown;
                                    break;
                            }
                            break;
                        default:
                            return false;
                    }
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// Registers a command with the tracker, requests the panel status for the given serial,
        /// then polls until the status is known. Every exit path, including the catch, calls
        /// PollingReturned.
        /// </summary>
        public async Task<ResponseData<SystemStatusResponse>> GetSecuritySystemStatus(SystemStatusRequest systemStatusRequest, CancellationToken token)
        {
            var responseData = new ResponseData<SystemStatusResponse>();
            try
            {
                KeyValue keyValue = new KeyValue
                {
                    key = "serial",
                    value = systemStatusRequest.PanelSerial
                };
                _securitySystemStatusTracker.PutSecurityCommand();
                IRestResponse response = await _panelApi.PutPanelStatusAsync(systemStatusRequest.AccessToken, keyValue);
                if (response.StatusCode == 200)
                {
                    var panelStatus = Newtonsoft.Json.JsonConvert.DeserializeObject<PanelStatus>(response.Content);
                    // Only statusCode 0 starts polling. For example, a 200 reply with statusCode 1
                    // skips this block and reaches the generic error mapping below, which is given
                    // the HTTP status of 200.
                    if (panelStatus.statusCode.Equals(0))
                    {
                        var systemStatusAvailableReponse = new SystemStatusAvailableReponse
                        {
                            id = panelStatus.id,
                            status = panelStatus.messageKey
                        };

                        // Resets the attempt counter left over from any earlier request on this
                        // instance before a new polling run.
                        this.pollCount = 0;
                        bool active = await PollForSystemStatus(systemStatusRequest.AccessToken,
                            systemStatusRequest.Command,
                            systemStatusAvailableReponse.id,
                            token);
                        // Checked before the result, so a poll that stopped because of
                        // cancellation is reported as cancelled rather than as failed.
                        if (token.IsCancellationRequested == true)
                        {
                            _securitySystemStatusTracker.PollingReturned();
                            return ReturnErrorResponseData(responseData, ErrorCode.StatusPollingCancelled);
                        }
                        if (active)
                        {
                            responseData.Content = new SystemStatusResponse
                            {
                                AlarmStatus = _securityAlarmStatus
                            };
                            responseData.Status = ResponseStatus.Success;
                            _securitySystemStatusTracker.PollingReturned();
                            return responseData;
                        }
                        _securitySystemStatusTracker.PollingReturned();
                        return ReturnErrorResponseData(responseData, ErrorCode.StatusPollingFailed);
                    }
                }
                _securitySystemStatusTracker.PollingReturned();
                // Derives the error code from the HTTP status and body, for non-200 replies and
                // for 200 replies whose statusCode was not 0.
                var responseStatusCode = SecurityHelpers.GetBasicErrorCodes(response.StatusCode, response.Content);
                return ReturnErrorResponseData(responseData, responseStatusCode);
            }
            catch (Exception ex)
            {
                _securitySystemStatusTracker.PollingReturned();
                return ReturnErrorResponseData(responseData, ErrorCode.BasicNetworkIssue);
            }
        }

        /// <summary>
        /// Sends a command to the panel without polling for its outcome. On success the tracker
        /// gets PutSecurityCommand with no PollingReturned here; only the failure and exception
        /// paths call PollingReturned.
        /// </summary>
        public async Task<ResponseBase> PutSecuritySystemStatus(SystemStatusRequest systemStatusRequest)
        {
            var responseData = new ResponseBase();

            try
            {
                _securitySystemStatusTracker.PutSecurityCommand();
                IRestResponse response = await _panelApi.PutPanelCommandAsync(systemStatusRequest.AccessToken, systemStatusRequest.Command, true);
                if (response.StatusCode == 200)
                {
                    responseData.Status = ResponseStatus.Success;
                    return responseData;
                }
                _securitySystemStatusTracker.PollingReturned();
                var responseStatusCode = SecurityHelpers.GetBasicErrorCodes(response.StatusCode, response.Content);
                return ReturnErrorResponseData(responseData, responseStatusCode);
            }
            catch (Exception ex)
            {
                _securitySystemStatusTracker.PollingReturned();
                return ReturnErrorResponseData(responseData, ErrorCode.BasicNetworkIssue);
            }
        }

        /// <summary>
        /// The cached flag is passed straight to the API. When refreshCall is true, a 200 reply
        /// only sets Success and the body is not deserialized, so Content stays unset.
        /// </summary>
        public async Task<ResponseData<ServicesResponse>> GetServices(string accessToken, bool cached = true, bool refreshCall = false)
        {
            var responseData = new ResponseData<ServicesResponse>();

            try
            {
                IRestResponse response = await _panelApi.GetServicesAsync(accessToken, cached);
                if (response.StatusCode == 200)
                {
                    if (!refreshCall)
                        responseData.Content = Newtonsoft.Json.JsonConvert.DeserializeObject<ServicesResponse>(response.Content);
                    responseData.Status = ResponseStatus.Success;
                    return responseData;
                }
                var responseStatusCode = SecurityHelpers.GetBasicErrorCodes(response.StatusCode, response.Content);
                return ReturnErrorResponseData(responseData, responseStatusCode);
            }
            catch (Exception ex)
            {
                return ReturnErrorResponseData(responseData, ErrorCode.BasicNetworkIssue);
            }
        }

        /// <summary>
        /// Calls GetServices with cached true and refreshCall true, so a success reports only the
        /// status and carries no services Content.
        /// </summary>
        public async Task<ResponseData<ServicesResponse>> RefreshSession(string accessToken)
        {
            return await GetServices(accessToken, true, true);
        }
    }
}
