/*
 * One switchpoint in a day's schedule, with non-nullable fields where the request form makes both
 * nullable.
 */
using System;
using RenleTec.WebApi.Models.EMEA.DomesticHotWater.Enums;

namespace RenleTec.WebApi.Models.EMEA.DomesticHotWater.Responses
{
	public class DomesticHotWaterScheduleSwitchpointResponse
	{
		public DomesticHotWaterScheduleSwitchpointResponse() {}

		public DomesticHotWaterState DhwState { get; set; }

		public TimeSpan TimeOfDay { get; set; }
	}
}
