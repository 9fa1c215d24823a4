/*
 * One day of a schedule request; DayOfWeek resolves to the Common.Enums type, since System is not
 * imported, and holds that day's switchpoints.
 */
using System.Collections.Generic;
using RenleTec.WebApi.Models.EMEA.Common.Enums;

namespace RenleTec.WebApi.Models.EMEA.TemperatureZone.Requests
{
    public class TemperatureZoneScheduleDayRequest
    {
        public DayOfWeek? DayOfWeek { get; set; }
        public List<TemperatureZoneScheduleSwitchpointRequest> Switchpoints { get; set; }
    }
}
