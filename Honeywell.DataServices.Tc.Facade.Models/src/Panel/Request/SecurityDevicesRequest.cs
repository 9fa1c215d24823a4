/*
 * Device list request with no fields of its own beyond the inherited AccessToken and UserId.
 */
namespace Honeywell.DataServices.Tc.Facade.Models.Panel.Request
{
    using Honeywell.DataServices.Tc.Facade.Models.General;

    public class SecurityDevicesRequest : AuthorisationRequestBase
    {
    }
}
