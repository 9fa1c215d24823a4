using System.Collections.Generic;
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.DataServices.Facades.Models
{
    /// <summary>
    /// Updates one zone's schedule, using the same ScheduleZone type as LocationSchedule.
    /// </summary>
    public class ZoneScheduleUpdateRequest : AuthorisationTokenBase
    {
        /// <summary>
        /// Gets and sets the Zone id.
        /// </summary>
        public string ZoneId { get; set; }

        /// <summary>
        /// Gets and sets the list of daily schedules.
        /// </summary>
        public List<ScheduleZone> ZoneSchedules { get; set; }
    }
}
