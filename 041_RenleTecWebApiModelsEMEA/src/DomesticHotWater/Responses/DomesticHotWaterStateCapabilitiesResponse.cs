/*
 * Which hot water states and modes may be set, the longest allowed duration and the timing
 * resolution.
 */
using System;
using System.Collections.Generic;
using RenleTec.WebApi.Models.EMEA.DomesticHotWater.Enums;

namespace RenleTec.WebApi.Models.EMEA.DomesticHotWater.Responses
{
    public class DomesticHotWaterStateCapabilitiesResponse
    {
        public List<DomesticHotWaterState> AllowedStates { get; set; }

        public List<DomesticHotWaterSetpointMode> AllowedModes { get; set; }

        public TimeSpan MaxDuration { get; set; }

        /// <summary>
        /// Kept separate from the TimingResolution in the schedule capabilities.
        /// </summary>
        public TimeSpan TimingResolution { get; set; }
    }
}
