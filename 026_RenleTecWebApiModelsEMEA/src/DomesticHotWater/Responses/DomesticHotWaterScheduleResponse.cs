using System.Collections.Generic;

namespace RenleTec.WebApi.Models.EMEA.DomesticHotWater.Responses
{
	/// <summary>
	/// Full weekly schedule as stored.
	/// </summary>
	public class DomesticHotWaterScheduleResponse
	{
		public DomesticHotWaterScheduleResponse() {}

		/// <summary>
		/// Gets the daily schedule list
		/// </summary>
		public List<DomesticHotWaterScheduleDayResponse> DailySchedules { get; set; }
	}
}
