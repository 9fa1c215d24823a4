/*
 * A hot water schedule given as a list of daily schedules.
 */
using System.Collections.Generic;

namespace RenleTec.WebApi.Models.EMEA.DomesticHotWater.Requests
{
    public partial class DomesticHotWaterScheduleRequest
    {
        public List<DomesticHotWaterScheduleDayRequest> DailySchedules { get; set; }
    }
}
