using System.Collections.Generic;
using RenleTec.WebApi.Models.EMEA.Common.Responses;
using RenleTec.WebApi.Models.EMEA.DomesticHotWater.Enums;

namespace RenleTec.WebApi.Models.EMEA.Contractor.Responses
{
	/// <summary>
	/// Installer view of one hot water module with its state and faults.
	/// </summary>
	public class DomesticHotWaterDetailContractorResponse
	{
		public DomesticHotWaterDetailContractorResponse() {}

		/// <summary>
		/// Gets or sets the domestic hot water device id.
		/// </summary>
		public string DhwId { get; set; }

		/// <summary>
		/// Gets or sets the domain id.
		/// </summary>
		public int DomainId { get; set; }

		/// <summary>
		/// Gets or sets the instance.
		/// </summary>
		public int Instance { get; set; }

		/// <summary>
		/// Gets or sets the Temperature.
		/// </summary>
		public decimal? Temperature { get; set; }

        /// <summary>
        /// Gets or sets the is available state.
        /// </summary>
        /// <value>
        /// Is temperature available.
        /// </value>
        public bool IsTemperatureAvailable { get; set; }

		/// <summary>
		/// Gets the current state.
		/// </summary>
		public DomesticHotWaterState State { get; set; }

		/// <summary>
		/// Gets the current setpoint mode.
		/// </summary>
		public DomesticHotWaterSetpointMode Mode { get; set; }

		/// <summary>
		/// Gets the end time of the current state.
		/// If Mode is FollowSchedule this is the time of the
		/// next upcoming switchpoint.
		/// </summary>
		public System.DateTime? Until { get; set; }

		/// <summary>
		/// Lists the current active faults
		/// </summary>
		public List<ActiveFaultResponse> ActiveFaults { get; set; }
	}
}
