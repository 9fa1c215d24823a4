/*
 * A returned hot water schedule as a list of days.
 */
using System.Collections.Generic;

namespace RenleTec.WebApi.Models.EMEA.DomesticHotWater.Responses
{
    public class DomesticHotWaterScheduleResponse
    {
        public List<DomesticHotWaterScheduleDayResponse> DailySchedules { get; set; }
    }
}
