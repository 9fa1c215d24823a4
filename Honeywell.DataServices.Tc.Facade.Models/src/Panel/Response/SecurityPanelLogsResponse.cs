/*
 * Wraps panel logs in the PanelLogs type imported from another namespace.
 */
using Obdalia.Api.Models.Panel.Response;

namespace Honeywell.DataServices.Tc.Facade.Models.Panel.Response
{
    public class SecurityPanelLogsResponse 
    {
        public PanelLogs Logs { get; set; }
    }
}
