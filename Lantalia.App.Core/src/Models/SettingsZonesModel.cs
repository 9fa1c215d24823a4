/*
 * Holds a location's id and its zone list; Zones is null until assigned.
 */
using System.Collections.Generic;

namespace Lantalia.App.Core.Models
{
    public class SettingsZonesModel
    {
        public SettingsZonesModel()
        {
        }

        public int LocationId { get; set; }
        public List<SettingsZoneModel> Zones { get; set; }
    }
}
