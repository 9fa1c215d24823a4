/*
 * Returns one zone's week schedule as ScheduleZoneDay entries, the same shape that
 * UpdateZoneWeekScheduleRequest sends.
 */
using System.Collections.Generic;
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.App
{
    public class ZoneWeekScheduleResponse
    {
        public ZoneWeekScheduleResponse() { }

        public List<ScheduleZoneDay> DailySchedules { get; set; }
    }
}
