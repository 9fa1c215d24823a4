using System;
using RenleTec.WebApi.Models.EMEA.DomesticHotWater.Enums;

namespace RenleTec.WebApi.Models.EMEA.DomesticHotWater.Responses
{
	/// <summary>
	/// Current hot water state and how long it lasts.
	/// </summary>
	public class DomesticHotWaterStateStatusResponse
	{
		public DomesticHotWaterStateStatusResponse() {}

		/// <summary>
		/// Gets the domestic hot water state.
		/// </summary>
		public DomesticHotWaterState State { get; set; }

		/// <summary>
		/// Gets the domestic hot water setpoint mode.
		/// </summary>
		public DomesticHotWaterSetpointMode Mode { get; set; }

		/// <summary>
		/// Gets the time until the current state is active.
		/// If Mode is FollowSchedule, this is UTC time of the
		/// next switchpoint; otherwise it is null.
		/// </summary>
		public DateTime? Until { get; set; }

	}
}
