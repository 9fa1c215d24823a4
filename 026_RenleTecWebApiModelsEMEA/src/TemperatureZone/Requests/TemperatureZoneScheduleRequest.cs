/*
 * Top level of a zone schedule request: a list of day entries, each with its switchpoints; the
 * constructor leaves the list null.
 */
using System.Collections.Generic;
namespace RenleTec.WebApi.Models.EMEA.TemperatureZone.Requests
{
    public class TemperatureZoneScheduleRequest
    {
        public TemperatureZoneScheduleRequest()
        {
        }
                
        /// <summary>
        /// Daily schedule definitions.
        /// </summary>
        public List<TemperatureZoneScheduleDayRequest> DailySchedules { get; set; }
    }
}
