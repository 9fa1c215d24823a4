/*
 * One day of a returned zone schedule; DayOfWeek is the Common.Enums type and, unlike in the
 * request, not nullable.
 */
using System.Collections.Generic;
using RenleTec.WebApi.Models.EMEA.Common.Enums;

namespace RenleTec.WebApi.Models.EMEA.TemperatureZone.Response
{
    public class TemperatureZoneScheduleDayResponse
    {
        public DayOfWeek DayOfWeek { get; set; }
        public List<TemperatureZoneScheduleSwitchpointResponse> Switchpoints { get; set; }
    }
}
