/*
 * Asks for a recording capture on the camera identified by its Serial string.
 */
using Honeywell.DataServices.Tc.Facade.Models.General;

namespace Honeywell.DataServices.Tc.Facade.Models.Cameras.Request
{
    public class CameraCaptureRecordingRequest: AuthorisationRequestBase
    {
        public string Serial { get; set; }
    }
}
