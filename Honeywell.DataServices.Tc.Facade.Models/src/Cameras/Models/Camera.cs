/*
 * Describes one camera: its ids and name, the latest image as raw bytes with its file name, and
 * when it was last active.
 */
using System;

namespace Honeywell.DataServices.Tc.Facade.Models.Cameras.Models
{
    public class Camera
    {
        public int Id { get; set; }
        public string SerialId { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// LatestSetId is a string, while CameraRecording.SetId and the delete requests use int, so
        /// matching them needs a conversion.
        /// </summary>
        public string LatestSetId { get; set; }
        public byte[] Image { get; set; }

        public string ImageName { get; set; }

        /// <summary>
        /// A null LastActivityDate means no activity date is known.
        /// </summary>
        public Nullable<DateTime> LastActivityDate { get; set; }
        public Boolean ImageGeneratedByAlert { get; set; }
    }
}
