using System;
using RenleTec.WebApi.Models.EMEA.DomesticHotWater.Enums;

namespace RenleTec.WebApi.Models.EMEA.DomesticHotWater.Requests
{
	/// <summary>
	/// Sets a temporary or permanent hot water state, or returns it to the schedule.
	/// </summary>
	public class DomesticHotWaterStateRequest
	{
		public DomesticHotWaterStateRequest() {}

		/// <summary>
		/// The DHW state to be applied. May be null only if
		/// mode is FollowSchedule
		/// </summary>
		public DomesticHotWaterState? State { get; set; }

		/// <summary>
		/// The setpoint mode to be applied.
		/// </summary>
		public DomesticHotWaterSetpointMode? Mode { get; set; }

		/// <summary>
		/// The date and time until the given state will be applied.
		/// Only to be specified in combination with state or
		/// ResumeSchedule.
		/// </summary>
		public DateTime? UntilTime { get; set; }
	}
}
