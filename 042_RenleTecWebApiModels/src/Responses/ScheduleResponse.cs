/*
 * Response with the unit as a plain string field, the schedule periods and a byte-sized maximum
 * count of periods per day.
 */
using System.Collections.Generic;

namespace RenleTec.WebApi.Models.Responses
{
    public class ScheduleResponse
    {
        public string Unit;

        public List<SchedulePeriod> SchedulePeriods { get; set; }

        public byte MaxNumberOfPeriodsInDay { get; set; }
    }
}
