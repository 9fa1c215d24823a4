/*
 * One recording set from a camera, keyed by SetId and CameraId, holding a single Image plus a list
 * of ImageItem entries and the time it was taken.
 */
using System;
using System.Collections.Generic;

namespace Honeywell.DataServices.Tc.Facade.Models.Cameras.Models
{
    public class CameraRecording
    {
        public int SetId { get; set; }
        public int CameraId { get; set; }
        public string CameraName { get; set; }
        public byte[] Image { get; set; }
        /// <summary>
        /// DateTime is not nullable, so an unset value reads as DateTime.MinValue.
        /// </summary>
        public DateTime DateTime { get; set; }
        public bool GeneratedByAlert { get; set; }
        public List<ImageItem> Images { get; set; }
    }
}
