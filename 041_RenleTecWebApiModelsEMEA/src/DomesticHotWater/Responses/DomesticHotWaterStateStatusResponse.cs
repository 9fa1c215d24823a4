/*
 * Hot water state and mode with a nullable end time; the response form of
 * DomesticHotWaterStateRequest.
 */
using System;
using RenleTec.WebApi.Models.EMEA.DomesticHotWater.Enums;

namespace RenleTec.WebApi.Models.EMEA.DomesticHotWater.Responses
{
    public class DomesticHotWaterStateStatusResponse
    {
        public DomesticHotWaterState State { get; set; }

        public DomesticHotWaterSetpointMode Mode { get; set; }

        public DateTime? Until { get; set; }
    }
}
