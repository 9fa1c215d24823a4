using System;
using RenleTec.WebApi.Models.EMEA.DomesticHotWater.Enums;

namespace RenleTec.WebApi.Models.EMEA.DomesticHotWater.Requests
{
	/// <summary>
	/// One schedule step: the state to switch to and when.
	/// </summary>
	public class DomesticHotWaterScheduleSwitchpointRequest
	{
		public DomesticHotWaterScheduleSwitchpointRequest() {}

		/// <summary>
		/// Gets or sets the state of the dhw.
		/// </summary>
		public DomesticHotWaterState? DhwState { get; set; }

		/// <summary>
		/// Gets or sets the time of the day when the switchpoint is triggered.
		/// </summary>
		public TimeSpan? TimeOfDay { get; set; }
	}
}
