/*
 * Request body pairing a Unit field, which defaults to C, with a list of schedule periods.
 */
using System.Collections.Generic;

namespace RenleTec.WebApi.Models.Requests
{
    public class ScheduleRequest
    {
        public DisplayedUnit Unit;

        public List<SchedulePeriod> SchedulePeriods { get; set; }
    }
}
