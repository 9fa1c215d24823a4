namespace Lantalia.DataServices.Facades.Models
{
    using System;
    using System.Collections.Generic;
    using DataServices.Facades.Models.Models;

    /// <summary>
    /// Schedule grouped by weekday: one DailySchedule per Day holds every zone's entries for that
    /// day, while ZoneSchedules groups the same data by zone.
    /// </summary>
    public class DailySchedule
    {
        /// <summary>
        /// Gets and Sets the List of zones schedule for the day.
        /// </summary>
        public List<ZoneDaySchedule> Zones { get; set; }

        /// <summary>
        /// Gets and Sets the Day for the zones schedule belings to.
        /// </summary>
        public DayOfWeek Day { get; set; }
    }

    /// <summary>
    /// Schedule starts null; each ScheduleZoneDay entry belongs to the zone named here.
    /// </summary>
    public class ZoneDaySchedule
    {
        /// <summary>
        /// Gets and Sets the name of the zone.
        /// </summary>
        public string ZoneName { get; set; }

        /// <summary>
        /// Gets and sets the zone id.
        /// </summary>
        public string ZoneId { get; set; }

        /// <summary>
        /// Gets and sets the zone schedule.
        /// </summary>
        public List<ScheduleZoneDay> Schedule { get; set; }        
    }
}
