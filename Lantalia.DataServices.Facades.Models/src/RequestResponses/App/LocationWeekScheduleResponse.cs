/*
 * Week schedules of the zones in one location, with ShallowCopy and DeepCopy helpers that work
 * like those on ScheduleZone.
 */
using System.Collections.Generic;
using System.Linq;
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.App
{
    public class LocationWeekScheduleResponse
    {
        public LocationWeekScheduleResponse()
        {
            // Starts as an empty list, so a new response can be filled or deep-copied without a
            // null check.
            ZoneSchedules = new List<ScheduleZone>();
        }

        public string LocationId { get; set; }

        public List<ScheduleZone> ZoneSchedules { get; set; }

        public LocationWeekScheduleResponse ShallowCopy()
        {
            return (LocationWeekScheduleResponse)MemberwiseClone();
        }

        public LocationWeekScheduleResponse DeepCopy()
        {
            var other = (LocationWeekScheduleResponse)MemberwiseClone();
            // Each zone goes through ScheduleZone.DeepCopy, so every zone's DailySchedules must
            // also be non-null.
            other.ZoneSchedules = ZoneSchedules.Select(x => x.DeepCopy()).ToList();
            return other;
        }
    }
}
