namespace Lantalia.DataServices.Facades.Models
{
    using System;
    using System.Collections.Generic;
    using DataServices.Facades.Models.Models;

    /// <summary>
    /// Per-zone view: one zone with its schedules listed by weekday, the reverse grouping of
    /// DailySchedule.
    /// </summary>
    public class ZoneSchedules
    {
        /// <summary>
        /// Gets and sets the list of daily schedules.
        /// </summary>
        public List<DayZoneSchedule> Schedules { get; set; }

        /// <summary>
        /// Gets and sets the zone name
        /// </summary>
        public string Zone { get; set; }

        /// <summary>
        /// Gets and sets the zone id.
        /// </summary>
        public string ZoneId { get; set; }
    }

    /// <summary>
    /// Schedule is a single string per day, not a list of entries.
    /// </summary>
    public class DayZoneSchedule
    {
        /// <summary>
        /// Gets and sets the day to define the schedule belongs to.
        /// </summary>
        public DayOfWeek Day { get; set; }

        /// <summary>
        /// Gets and sets the zone's schedule.
        /// </summary>
        public string Schedule { get; set; }
    }
}
