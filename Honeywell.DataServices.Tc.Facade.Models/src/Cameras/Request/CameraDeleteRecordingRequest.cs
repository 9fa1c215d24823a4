/*
 * Identifies one recording set to delete by its int SetId; CameraDeleteRecordingsRequest takes
 * several.
 */
using Honeywell.DataServices.Tc.Facade.Models.General;

namespace Honeywell.DataServices.Tc.Facade.Models.Cameras.Request
{
    public class CameraDeleteRecordingRequest: AuthorisationRequestBase
    {
        public int SetId { get; set; }
    }
}
