/*
 * Request, derived from AuthorisationTokenBase, carrying new daily schedules for one zone as
 * ScheduleZoneDay entries with their switch points.
 */
using System.Collections.Generic;
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.App
{
    public class UpdateZoneWeekScheduleRequest : AuthorisationTokenBase
    {
        public UpdateZoneWeekScheduleRequest() { }
       
        public string ZoneId { get; set; }

        public List<ScheduleZoneDay> DailySchedules { get; set; }
    }
}
