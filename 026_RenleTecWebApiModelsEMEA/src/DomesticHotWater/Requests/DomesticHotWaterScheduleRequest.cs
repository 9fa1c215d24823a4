using System.Collections.Generic;

namespace RenleTec.WebApi.Models.EMEA.DomesticHotWater.Requests
{
	/// <summary>
	/// Weekly hot water schedule, one entry per day.
	/// </summary>
	public class DomesticHotWaterScheduleRequest
	{
		public DomesticHotWaterScheduleRequest() {}

		/// <summary>
		/// Gets or sets the daily schedule list.
		/// </summary>
		public List<DomesticHotWaterScheduleDayRequest> DailySchedules { get; set; }
	}
}
