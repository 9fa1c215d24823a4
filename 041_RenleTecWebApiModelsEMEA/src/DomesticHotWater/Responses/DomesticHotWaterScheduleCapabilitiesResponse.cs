/*
 * Schedule limits: the minimum and maximum switchpoints per day and the timing resolution.
 */
namespace RenleTec.WebApi.Models.EMEA.DomesticHotWater.Responses
{
    using System;

    public class DomesticHotWaterScheduleCapabilitiesResponse
    {
        public int MaxSwitchpointsPerDay { get; set; }

        public int MinSwitchpointsPerDay { get; set; }

        public TimeSpan TimingResolution { get; set; }
    }
}
