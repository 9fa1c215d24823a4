/*
 * One day of a zone schedule response, pairing a day with its list of switchpoints.
 */
using System;
using System.Collections.Generic;
using RenleTec.WebApi.Models.EMEA.Common.Enums;
namespace RenleTec.WebApi.Models.EMEA.TemperatureZone.Response
{
    /// <summary>
    /// Unlike the matching request type, DayOfWeek here is non-nullable, so every response entry
    /// names a day.
    /// </summary>
    public class TemperatureZoneScheduleDayResponse
    {
        public TemperatureZoneScheduleDayResponse()
        {
        }
                
        /// <summary>
        /// Day of week for switchpoint.
        /// </summary>        
        public DayOfWeek DayOfWeek { get; set; }

        /// <summary>
        /// Switchpoint section.
        /// </summary>
        public List<TemperatureZoneScheduleSwitchpointResponse> Switchpoints { get; set; }
    }
}
