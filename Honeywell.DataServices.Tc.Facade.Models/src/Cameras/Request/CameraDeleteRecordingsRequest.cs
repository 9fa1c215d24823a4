/*
 * Identifies several recording sets to delete by SetId; the list may hold duplicates and may be
 * empty or null.
 */
using Honeywell.DataServices.Tc.Facade.Models.General;
using System.Collections.Generic;

namespace Honeywell.DataServices.Tc.Facade.Models.Cameras.Request
{
    public class CameraDeleteRecordingsRequest: AuthorisationRequestBase
    {
        public List<int> SetIds { get; set; }
    }
}
