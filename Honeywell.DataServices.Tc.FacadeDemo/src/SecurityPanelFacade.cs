/*
 * Answers every security panel call with a locally built ResponseData marked Success and never
 * reaches a real panel. Each asynchronous method waits a fixed 250 ms before it returns. Only the
 * panel log call reads from the injected security service. The other methods return empty or fixed
 * content and ignore their arguments.
 */
using System.Threading.Tasks;
using Honeywell.DataServices.Common.Facades.Models;
using Honeywell.DataServices.Tc.Facade.Models;
using Honeywell.DataServices.Tc.Facade.Models.Panel.Request;
using Honeywell.DataServices.Tc.Facade.Models.Panel.Response;
using Lantalia.DataServices.Facades.Interfaces;

namespace Honeywell.DataServices.Tc.FacadeDemo
{
    public class SecurityPanelFacade : ISecurityPanelFacade
    {
        /// <summary>
        /// Source of the generated panel log entries; GetPanelLogsAsync is its only reader here.
        /// </summary>
        private readonly ISecurityDemoService _securityDemoService;

        public SecurityPanelFacade(ISecurityDemoService securityDemoService)
        {
            _securityDemoService = securityDemoService;
        }

        public SecurityPanel GetSecurityPanel(string locationId)
        {
            // Returns a default SecurityPanel straight away, without using locationId or the
            // service.
            return new SecurityPanel();
        }

        public async Task<ResponseData<SecurityDevicesResponse>> GetSecurityDevices(SecurityDevicesRequest securityDevicesRequest)
        {
            var evt = new ResponseData<SecurityDevicesResponse>
            {
                Status = ResponseStatus.Success
            };

            // Content is never set, so callers get Success with no device data after the 250 ms
            // wait.
            await Task.Delay(250);

            return evt;
        }

        public async Task<ResponseData<SecurityDevicesInitResponse>> InitialisePanel(InitialisePanelRequest request)
        {
            var evt = new ResponseData<SecurityDevicesInitResponse>
            {
                Status = ResponseStatus.Success
            };

            await Task.Delay(250);
            return evt;
        }

        public async Task<ResponseData<SecurityPanelInstallationStatusResponse>> GetPanelConfigStatus(string accessToken)
        {
            var responseData = new ResponseData<SecurityPanelInstallationStatusResponse>
            {
                Status = ResponseStatus.Success
            };

            await Task.Delay(250);
            return responseData;
        }

        public async Task<ResponseData<SecurityPanelLogsResponse>> GetPanelLogsAsync(string accessToken, int startIndex = 0, int count = 20,
            string filter = "home.events.filter.all", string locale = "en")
        {
            // Only count reaches the service, so accessToken, startIndex, filter and locale have
            // no effect. The service is called before the delay, which means the logs (20 by
            // default) are built as soon as the method is entered.
            var response = new ResponseData<SecurityPanelLogsResponse>
            {
                Status = ResponseStatus.Success,
                Content = _securityDemoService.GetSecurityPanelLogs(count)
            };

            await Task.Delay(250);
            return response;
        }

        public async Task<ResponseData<string>> GetPanelCommandEventLogsAsync(string accessToken)
        {
            // Content is the fixed string "1" whatever token is passed.
            var responseData = new ResponseData<string>
            {
                Status = ResponseStatus.Success,
                Content = "1"
            };
            await Task.Delay(250);
            return responseData;
        }
    }
}
