/*
 * Declares no members, so an instance carries no data of its own.
 */
using Honeywell.DataServices.Tc.Facade.Models.Panel.Enum;

namespace Honeywell.DataServices.Tc.Facade.Models.Panel.Response
{
    public class SecurityPanelLogsTypesResponse
    {
    }
}
