using System.Collections.Generic;
using RenleTec.WebApi.Models.EMEA.Common.Responses;

namespace RenleTec.WebApi.Models.EMEA.DomesticHotWater.Responses
{
	/// <summary>
	/// Full status of one hot water module.
	/// </summary>
	public class DomesticHotWaterStatusResponse
	{
		public DomesticHotWaterStatusResponse() {}

		/// <summary>
		/// Gets the dhw ID (not MAC, since models are not directly addressed).
		/// </summary>
		public string DhwId { get; set; }

		/// <summary>
		/// Gets the temperature status.
		/// </summary>
		public DomesticHotWaterTemperatureStatusResponse TemperatureStatus { get; set; }

		/// <summary>
		/// Gets the state status.
		/// </summary>
		public DomesticHotWaterStateStatusResponse StateStatus { get; set; }

		/// <summary>
		/// current active dhw faults. The API will return the List of ActiveFaults so that if apps need to custimize user notification about faults
		/// they can know what faults are active at the moment.
		/// </summary>
		public List<ActiveFaultResponse> ActiveFaults { get; set; }
	}
}
