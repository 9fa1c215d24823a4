/*
 * Top-level schedule response: a list of per-day schedules with their switchpoints.
 */
using System.Collections.Generic;

namespace RenleTec.WebApi.Models.EMEA.TemperatureZone.Response
{
    public class TemperatureZoneScheduleResponse
    {
        public List<TemperatureZoneScheduleDayResponse> DailySchedules { get; set; }
    }
}
