/*
 * Serves security system status with canned responses, each returned after a fixed 3000 ms delay.
 * The arming state lives in the injected security service: PutSecuritySystemStatus stores the
 * request there, and GetSecuritySystemStatus reads the alarm status back, so a later get reflects
 * the last put. Each put notifies the status tracker first. The services list is fixed, and a
 * session refresh is just a services call.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Honeywell.DataServices.Common.Facades.Models;
using Honeywell.DataServices.Tc.Facade.Models;
using Honeywell.DataServices.Tc.Facade.Models.SecurityStatus.Request;
using Honeywell.DataServices.Tc.Facade.Models.SecurityStatus.Response;
using Lantalia.DataServices.Facades.Interfaces;

namespace Honeywell.DataServices.Tc.FacadeDemo
{
    public class SecuritySystemStatusFacade : ISecuritySystemStatusFacade
    {
        private readonly ISecurityDemoService _securityDemoService;
        private readonly ISecuritySystemStatusTrackerFacade _securitySystemStatusTracker;

        public SecuritySystemStatusFacade(ISecurityDemoService securityDemoService,
            ISecuritySystemStatusTrackerFacade securitySystemStatusTracker)
        {
            _securityDemoService = securityDemoService;
            _securitySystemStatusTracker = securitySystemStatusTracker;
        }

        public async Task<ResponseData<SystemStatusResponse>> GetSecuritySystemStatus(SystemStatusRequest systemStatusRequest, CancellationToken token)
        {
            // The read comes after the delay, so a put that stores its state during this wait
            // shows in the result. The token is not passed to the delay, so it cannot cut the wait
            // short.
            await Task.Delay(3000);

            var response =  new ResponseData<SystemStatusResponse>
            {
                Status = ResponseStatus.Success,
                Content = new SystemStatusResponse()
                {
                    AlarmStatus = _securityDemoService.GetSecurityItem().SecurityAlarmStatus
                }
            };

            return response;
        }

        public async Task<ResponseBase> PutSecuritySystemStatus(SystemStatusRequest systemStatusRequest)
        {
            // The tracker and the service are both updated before the delay, so a concurrent get
            // can see the new state before this call returns.
            _securitySystemStatusTracker.PutSecurityCommand();

            _securityDemoService.SetSecurityItem(systemStatusRequest);
            await Task.Delay(3000);

            // Success with no Content, handed back typed as ResponseBase.
            var response =  new ResponseData<SystemStatusResponse>
            {
                Status = ResponseStatus.Success,
            };

            return response;
        }

        /// <summary>
        /// Neither cached nor refreshCall changes the result: every call returns Success with the
        /// single entry "partial".
        /// </summary>
        public async Task<ResponseData<ServicesResponse>> GetServices(string accessToken, bool cached = true, bool refreshCall = false)
        {
            await Task.Delay(3000);
            var responseBase = new ResponseData<ServicesResponse>();
            var list = new List<string>
            {
                "partial"
            };
            responseBase.Content = new ServicesResponse();


            responseBase.Content.Service = list;
            responseBase.Status = ResponseStatus.Success;
            return responseBase;
        }

        public Task<ResponseData<ServicesResponse>> RefreshSession(string accessToken)
        {
            // Gives the same result and the same 3000 ms wait as a plain GetServices call.
            return GetServices(accessToken,refreshCall:true);
        }
    }
}
