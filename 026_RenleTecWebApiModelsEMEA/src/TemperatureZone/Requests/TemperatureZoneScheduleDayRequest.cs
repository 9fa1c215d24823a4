using System;
using System.Collections.Generic;
using RenleTec.WebApi.Models.EMEA.Common.Enums;
namespace RenleTec.WebApi.Models.EMEA.TemperatureZone.Requests
{
    /// <summary>
    /// One day of a zone schedule. The day is nullable, so a missing day arrives as null and not as
    /// the first enum member.
    /// </summary>
    public class TemperatureZoneScheduleDayRequest
    {
        public TemperatureZoneScheduleDayRequest()
        {
        }
                
        /// <summary>
        /// Day to modify.
        /// </summary>        
        public DayOfWeek? DayOfWeek { get; set; }

        /// <summary>
        /// Defines switchpoints for that day of week.
        /// </summary>
        public List<TemperatureZoneScheduleSwitchpointRequest> Switchpoints { get; set; }
    }
}
