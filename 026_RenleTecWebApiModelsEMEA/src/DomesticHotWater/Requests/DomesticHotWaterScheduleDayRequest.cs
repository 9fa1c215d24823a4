using System.Collections.Generic;
using DayOfWeek = RenleTec.WebApi.Models.EMEA.Common.Enums.DayOfWeek;

namespace RenleTec.WebApi.Models.EMEA.DomesticHotWater.Requests
{
	/// <summary>
	/// Switchpoints for one weekday.
	/// </summary>
	public class DomesticHotWaterScheduleDayRequest
	{
		public DomesticHotWaterScheduleDayRequest() {}

		/// <summary>
		/// Gets or sets the day of week.
		/// </summary>
		public DayOfWeek? DayOfWeek { get; set; }

		/// <summary>
		/// The switch points for this day of week.
		/// </summary>
		public List<DomesticHotWaterScheduleSwitchpointRequest> Switchpoints { get; set; }
	}
}
