/*
 * Whole zone schedule as returned: a list of day entries; the constructor leaves the list null
 * until it is filled.
 */
using System.Collections.Generic;
namespace RenleTec.WebApi.Models.EMEA.TemperatureZone.Response
{
    public class TemperatureZoneScheduleResponse
    {
        public TemperatureZoneScheduleResponse()
        {
        }
                
        /// <summary>
        /// Daily schedules.
        /// </summary>
        public List<TemperatureZoneScheduleDayResponse> DailySchedules { get; set; }
    }
}
