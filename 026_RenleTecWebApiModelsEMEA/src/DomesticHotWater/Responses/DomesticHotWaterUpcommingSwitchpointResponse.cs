/*
 * Upcoming switchpoint as an absolute DateTime, unlike schedule switchpoints, which use a TimeSpan
 * time of day.
 */
using System;
using RenleTec.WebApi.Models.EMEA.DomesticHotWater.Enums;

namespace RenleTec.WebApi.Models.EMEA.DomesticHotWater.Responses
{
	public class DomesticHotWaterUpcommingSwitchpointResponse
	{
		public DomesticHotWaterUpcommingSwitchpointResponse() {}

		public DateTime Time { get; set; }

		public DomesticHotWaterState DhwState { get; set; }
	}
}
