/*
 * Event log request holding an Id field and a readonly Command field that every instance sets to
 * eventlog.
 */
using Honeywell.DataServices.Tc.Facade.Models.General;

namespace Honeywell.DataServices.Tc.Facade.Models.EventLog.Request
{
    public class EventLogRequest: AuthorisationRequestBase
    {
        public string Id;
        public readonly string Command = "eventlog";
    }
}
