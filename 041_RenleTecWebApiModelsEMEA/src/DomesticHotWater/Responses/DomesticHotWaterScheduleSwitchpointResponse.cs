/*
 * One returned switchpoint; its state and time of day are non-nullable, unlike the request's.
 */
using System;
using RenleTec.WebApi.Models.EMEA.DomesticHotWater.Enums;

namespace RenleTec.WebApi.Models.EMEA.DomesticHotWater.Responses
{
    public class DomesticHotWaterScheduleSwitchpointResponse
    {
        public DomesticHotWaterState DhwState { get; set; }

        public TimeSpan TimeOfDay { get; set; }
    }
}
