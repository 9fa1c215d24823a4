using System.Collections.Generic;
using RenleTec.WebApi.Models.EMEA.Common.Enums;

namespace RenleTec.WebApi.Models.EMEA.DomesticHotWater.Responses
{
	/// <summary>
	/// Response day with switchpoints sorted by time.
	/// </summary>
	public class DomesticHotWaterScheduleDayResponse
	{
		public DomesticHotWaterScheduleDayResponse() {}

		/// <summary>
		/// The project's DayOfWeek enum, not System.DayOfWeek.
		/// </summary>
		public DayOfWeek DayOfWeek { get; set; }

		/// <summary>
		/// a list of switchpoints, ordered by TimeOfDay in ascending order.
		/// </summary>
		public List<DomesticHotWaterScheduleSwitchpointResponse> Switchpoints { get; set; }

	}
}
