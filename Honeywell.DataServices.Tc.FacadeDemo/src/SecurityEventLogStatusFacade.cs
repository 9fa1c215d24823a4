using System.Threading;
using System.Threading.Tasks;
using Honeywell.DataServices.Common.Facades.Models;
using Honeywell.DataServices.Tc.Facade.Models.EventLog.Request;
using Honeywell.DataServices.Tc.Facade.Models.EventLog.Response;
using Lantalia.DataServices.Facades.Interfaces;

namespace Honeywell.DataServices.Tc.FacadeDemo
{
    /// <summary>
    /// Log-upload status in demo mode: the demo panel's log is written as each command is sent,
    /// so the upload a feed refresh asks for is there at the first poll.
    /// </summary>
    public class SecurityEventLogStatusFacade : ISecurityEventLogStatusFacade
    {
        public async Task<ResponseData<EventLogResponse>> GetSecuritySystemStatusForCommandEventLog(EventLogRequest eventLogRequest, CancellationToken token)
        {
            await Task.Delay(250);

            return new ResponseData<EventLogResponse>
            {
                Status = ResponseStatus.Success,
                Content = new EventLogResponse { GotCorrectPanelStatus = true }
            };
        }
    }
}
