/*
 * One schedule day in a response; unlike the request, DayOfWeek is not nullable.
 */
using System.Collections.Generic;
using RenleTec.WebApi.Models.EMEA.Common.Enums;

namespace RenleTec.WebApi.Models.EMEA.DomesticHotWater.Responses
{
    public class DomesticHotWaterScheduleDayResponse
    {
        public DayOfWeek DayOfWeek { get; set; }

        public List<DomesticHotWaterScheduleSwitchpointResponse> Switchpoints { get; set; }
    }
}
