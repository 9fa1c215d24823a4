/*
 * Carries a list of ImageItem entries, each a name, a date string and image bytes, with the
 * AccessToken and UserId of AuthorisationRequestBase.
 */
using Honeywell.DataServices.Tc.Facade.Models.General;
using System.Collections.Generic;
using Honeywell.DataServices.Tc.Facade.Models.Cameras.Models;

namespace Honeywell.DataServices.Tc.Facade.Models.Cameras.Request
{
    public class CameraRecordingRequest: AuthorisationRequestBase
    {
        public List<ImageItem> Images { get; set; }
    }
}
