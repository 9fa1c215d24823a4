/*
 * Request, derived from AuthorisationTokenBase, carrying schedules for one hot-water id and
 * reusing ScheduleZone for the day and switch-point structure.
 */
using System.Collections.Generic;
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.App
{
    public class DhwScheduleUpdateRequest : AuthorisationTokenBase
    {
        public DhwScheduleUpdateRequest() { }

        public string DhwId { get; set; }

        public List<ScheduleZone> DhwSchedules { get; set; }
    }
}
