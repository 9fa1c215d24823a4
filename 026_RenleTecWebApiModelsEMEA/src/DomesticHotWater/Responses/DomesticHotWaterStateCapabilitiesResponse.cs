/*
 * Reports the hot water states and setpoint modes that are allowed, plus a maximum duration and a
 * timing resolution, both held as TimeSpan values.
 */
using System;
using System.Collections.Generic;
using RenleTec.WebApi.Models.EMEA.DomesticHotWater.Enums;

namespace RenleTec.WebApi.Models.EMEA.DomesticHotWater.Responses
{
	public class DomesticHotWaterStateCapabilitiesResponse
	{
		public DomesticHotWaterStateCapabilitiesResponse() {}

		public List<DomesticHotWaterState> AllowedStates { get; set; }

		public List<DomesticHotWaterSetpointMode> AllowedModes { get; set; }

		public TimeSpan MaxDuration { get; set; }

		public TimeSpan TimingResolution { get; set; }
	}
}
