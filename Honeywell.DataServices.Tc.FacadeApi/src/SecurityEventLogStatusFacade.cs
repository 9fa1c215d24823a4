/*
 * Polls a panel API for the outcome of a command and wraps the answer in a ResponseData envelope.
 * GetSecuritySystemStatusForCommandEventLog resets the poll counter and awaits
 * PollForCommandEventLogStatus. It then maps cancellation, a false result or a true result to the
 * response. On true, GetEventLogResponse copies the statusReturned flag into the content and
 * clears it. The poll method calls itself after a five-second wait until it gets an answer or a
 * limit, so the counter and the flag are instance state shared across one request's chain of
 * calls.
 */
using Honeywell.DataServices.Common.Facades;
using Honeywell.DataServices.Common.Facades.Models;
using Honeywell.DataServices.Tc.Facade.Models.EventLog.Request;
using Honeywell.DataServices.Tc.Facade.Models.EventLog.Response;
using Newtonsoft.Json;
using System;
using System.Threading;
using System.Threading.Tasks;
using Obdalia.Api.Models.Panel.Response;
using Obdalia.ApiWrapper;
using Lantalia.DataServices.Facades.Interfaces;

namespace Honeywell.DataServices.Tc.FacadeApi
{
    public class SecurityEventLogStatusFacade : FacadeBase, ISecurityEventLogStatusFacade
    {
        private readonly ITcPanelApi _panelApi;
        /// <summary>
        /// Counts attempts in the current polling chain; the public entry method sets it back to
        /// zero before each poll.
        /// </summary>
        private int pollCount;
        /// <summary>
        /// Set true by the poll when the panel reports statusCode 2 with errorCode 0, then read and
        /// cleared by GetEventLogResponse.
        /// </summary>
        private bool statusReturned = false;
        public SecurityEventLogStatusFacade(ITcPanelApi panelApi)
        {
            _panelApi = panelApi;
        }

        public async Task<ResponseData<EventLogResponse>> GetSecuritySystemStatusForCommandEventLog(EventLogRequest eventLogRequest, CancellationToken token)
        {
            pollCount = 0; //Base run.
            var response = new ResponseData<EventLogResponse>();

            // The request Id is parsed to an int here, so a non-numeric Id makes Int32.Parse throw
            // before any polling starts.
            bool result = await this.PollForCommandEventLogStatus(eventLogRequest.AccessToken, eventLogRequest.Command, Int32.Parse(eventLogRequest.Id), token);
            // Checked after polling because the poll also returns false on cancellation; testing
            // the token first lets that case report OperationCancelled rather than PanelError.
            if (token.IsCancellationRequested)
            {
                return ReturnErrorResponseData(response, ErrorCode.OperationCancelled);
            }
            if (result)
            {
                return GetEventLogResponse(response);
            }
            else
            {
                return ReturnErrorResponseData(response, ErrorCode.PanelError);
            }
        }

        private ResponseData<EventLogResponse> GetEventLogResponse(ResponseData<EventLogResponse> createdEventLogResponse)
        {
            createdEventLogResponse.Content = new EventLogResponse()
            {
                GotCorrectPanelStatus = this.statusReturned
            };
            createdEventLogResponse.Status = ResponseStatus.Ok;

            // Clearing the flag after copying it means the next request starts from false.
            ResetStatusReturned();
            return createdEventLogResponse;
        }
        private void ResetStatusReturned()
        {
            this.statusReturned = false;
        }

        /// <summary>
        /// Repeatedly calls TC panel API to confirm whether command has worked.
        /// </summary>
        public async Task<bool> PollForCommandEventLogStatus(string accecssToken, string command, int id, CancellationToken token)
        {
            pollCount = pollCount + 1; //recursion indicator
            // The counter is incremented before this test, so at most 50 attempts reach the panel
            // and the 51st call returns false. With 5000 ms between attempts, that bounds a chain
            // at about 50 waits, roughly four minutes.
            if (pollCount > 50 || token.IsCancellationRequested)
            {
                return false;
            }

            try
            {
                var response = await _panelApi.GetPanelCommandStatusAsync(accecssToken, command, id);
                if (response.StatusCode == 200)
                {
                    var content = response.Content;
                    var panelStatus = JsonConvert.DeserializeObject<PanelStatus>(content);

                    // statusCode 2 with errorCode 0 succeeds. statusCode 2 with a nonzero
                    // errorCode retries. Any other statusCode with errorCode 0 retries. Any other
                    // statusCode with a nonzero errorCode fails at once.
                    if (panelStatus.statusCode == 2)
                    {
                        if (panelStatus.errorCode.Equals(0))
                        {
                            this.statusReturned = true;
                        }
                        else
                        {
                            // The delay takes no token, so a cancellation during the wait is only
                            // seen by the next call's check.
                            await Task.Delay(5000);
                            return await PollForCommandEventLogStatus(accecssToken, command, id, token);
                        }
                    }
                    else
                    {
                        if (panelStatus.errorCode.Equals(0))
                        {
                            await Task.Delay(5000);
                            return await PollForCommandEventLogStatus(accecssToken, command, id, token);
                        }
                        else
                        {
                            this.statusReturned = false;
                            return false;
                        }
                    }
                }
                else
                {
                    return false;
                }
                // Reached only from the branch that set statusReturned to true.
                return true;

            }
            catch (Exception ex)
            {
                // Any exception from the API call or from deserialization ends polling with false,
                // which the caller reports as PanelError, or OperationCancelled if the token was
                // cancelled.
                return false;
            }
        }
    }
}
