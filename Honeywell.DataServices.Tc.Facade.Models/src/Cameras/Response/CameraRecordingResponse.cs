/*
 * Returns the ImageItem list of a recording, the same shape that CameraRecordingRequest carries.
 */
using Honeywell.DataServices.Tc.Facade.Models.Cameras.Models;
using System.Collections.Generic;

namespace Honeywell.DataServices.Tc.Facade.Models.Cameras.Response
{
    public class CameraRecordingResponse
    {
        public List<ImageItem> Images { get; set; }
    }
}
