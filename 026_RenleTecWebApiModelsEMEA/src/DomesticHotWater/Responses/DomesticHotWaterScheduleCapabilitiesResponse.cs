using System;

namespace RenleTec.WebApi.Models.EMEA.DomesticHotWater.Responses
{
	/// <summary>
	/// Limits a schedule request must stay within.
	/// </summary>
	public class DomesticHotWaterScheduleCapabilitiesResponse
	{
		public DomesticHotWaterScheduleCapabilitiesResponse() {}

		/// <summary>
		/// Maximum number of switchpoints per day
		/// </summary>
		public int MaxSwitchpointsPerDay { get; set; }

		/// <summary>
		/// Minimal number of switchpoints per day
		/// </summary>
		public int MinSwitchpointsPerDay { get; set; }

		/// <summary>
		/// Minimal timing resolution of a switchpoint.
		/// </summary>
		public TimeSpan TimingResolution { get; set; }
	}
}
