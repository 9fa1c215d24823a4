namespace Lantalia.DataServices.Facades.Models
{
    using System.Collections.Generic;
    using System.Linq;
    using DataServices.Facades.Models.Models;

    public class LocationSchedule
    {
        /// <summary>
        /// Gets or sets the location id.
        /// </summary>
        public string LocationId { get; set; }

        public List<ScheduleZone> ZoneSchedules { get; set; }

        /// <summary>
        /// Make a shallow copy.
        /// </summary>
        public LocationSchedule ShallowCopy()
        {
            // MemberwiseClone shares the ZoneSchedules list, so changes to it show in both copies.
            return (LocationSchedule)this.MemberwiseClone();
        }

        /// <summary>
        /// Make a deep copy.
        /// </summary>
        public LocationSchedule DeepCopy()
        {
            var other = (LocationSchedule)this.MemberwiseClone();
            // Copies each zone through its own DeepCopy; Select throws if ZoneSchedules is null.
            other.ZoneSchedules = ZoneSchedules.Select(x => x.DeepCopy()).ToList();
            return other;
        }
    }
}
