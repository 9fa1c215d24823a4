/*
 * One schedule day: an optional day of week and its list of switchpoints.
 */
using System.Collections.Generic;
using RenleTec.WebApi.Models.EMEA.Common.Enums;

namespace RenleTec.WebApi.Models.EMEA.DomesticHotWater.Requests
{
    public partial class DomesticHotWaterScheduleDayRequest
    {
        /// <summary>
        /// Nullable, so a missing day can be told apart from the enum's default value.
        /// </summary>
        public DayOfWeek? DayOfWeek { get; set; }

        public List<DomesticHotWaterScheduleSwitchpointRequest> Switchpoints { get; set; }
    }
}
