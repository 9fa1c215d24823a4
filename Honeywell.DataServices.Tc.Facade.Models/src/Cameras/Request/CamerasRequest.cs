/*
 * Request with no fields of its own; it carries only the inherited AccessToken and UserId.
 */
using Honeywell.DataServices.Tc.Facade.Models.General;

namespace Honeywell.DataServices.Tc.Facade.Models.Cameras.Request
{
    public class CamerasRequest: AuthorisationRequestBase
    {
    }
}
