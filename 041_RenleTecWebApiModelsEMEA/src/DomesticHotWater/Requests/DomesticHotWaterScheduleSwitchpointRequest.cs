/*
 * One switchpoint: the hot water state to set and the time of day, both nullable.
 */
using System;
using RenleTec.WebApi.Models.EMEA.DomesticHotWater.Enums;

namespace RenleTec.WebApi.Models.EMEA.DomesticHotWater.Requests
{
    public partial class DomesticHotWaterScheduleSwitchpointRequest
    {
        public DomesticHotWaterState? DhwState { get; set; }

        public TimeSpan? TimeOfDay { get; set; }
    }
}
