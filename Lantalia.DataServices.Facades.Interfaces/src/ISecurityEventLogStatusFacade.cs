/*
 * Reads the security system's status for the command event log of an EventLogRequest. A
 * CancellationToken lets the caller stop the read.
 */
using System.Threading;
using System.Threading.Tasks;
using Honeywell.DataServices.Common.Facades.Models;
using Honeywell.DataServices.Tc.Facade.Models.EventLog.Request;
using Honeywell.DataServices.Tc.Facade.Models.EventLog.Response;

namespace Lantalia.DataServices.Facades.Interfaces
{
    public interface ISecurityEventLogStatusFacade
    {
        Task<ResponseData<EventLogResponse>> GetSecuritySystemStatusForCommandEventLog(EventLogRequest eventLogRequest, CancellationToken token);
    }
}
