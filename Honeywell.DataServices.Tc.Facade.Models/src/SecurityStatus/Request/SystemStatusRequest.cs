/*
 * System status request naming a panel serial and a command as public fields, neither of which has
 * a default.
 */
using Honeywell.DataServices.Tc.Facade.Models.General;

namespace Honeywell.DataServices.Tc.Facade.Models.SecurityStatus.Request
{
    public class SystemStatusRequest: AuthorisationRequestBase
    {
        public string PanelSerial;
        public string Command;
    }
}
