/*
 * Top-level schedule request: a list of per-day schedules, each holding its switchpoints.
 */
using System.Collections.Generic;

namespace RenleTec.WebApi.Models.EMEA.TemperatureZone.Requests
{
    public class TemperatureZoneScheduleRequest
    {
        public List<TemperatureZoneScheduleDayRequest> DailySchedules { get; set; }
    }
}
