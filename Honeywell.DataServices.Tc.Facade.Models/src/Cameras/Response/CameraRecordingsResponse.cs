/*
 * Lists CameraRecording sets with a separate HasRecordings flag; nothing here keeps the flag in
 * step with the list's count.
 */
using Honeywell.DataServices.Tc.Facade.Models.Cameras.Models;
using System.Collections.Generic;
using System;

namespace Honeywell.DataServices.Tc.Facade.Models.Cameras.Response
{
    public class CameraRecordingsResponse
    {
        public Boolean HasRecordings { get; set; }
        public List<CameraRecording> CameraRecordings { get; set; }
    }
}
