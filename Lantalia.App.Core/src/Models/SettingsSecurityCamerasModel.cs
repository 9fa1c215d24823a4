/*
 * Plain data models: a camera entry with id, name, index and item count, and a container listing
 * those entries for a location and security id. The entry's ToString leaves out TotalItems.
 * Cameras stays null until assigned.
 */
using System.Collections.Generic;

namespace Lantalia.App.Core.Models
{
    public class SettingsSecurityCameraModel
    {
        public string CameraId { get; set; }
        public string Name { get; set; }
        public int Currentindex { get; set; }
        public int TotalItems { get; set; }

        public override string ToString()
        {
            return string.Format("Name = {0}, Camera ID = {1}, Currentindex = {2}", Name, CameraId, Currentindex);
        }
    }

    public class SettingsSecurityCamerasModel
    {
        public int LocationId { get; set; }
        public int SecurityId { get; set; }
        public List<SettingsSecurityCameraModel> Cameras { get; set; }
    }
}
