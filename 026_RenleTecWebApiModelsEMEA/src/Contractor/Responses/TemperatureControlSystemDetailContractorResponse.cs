using System.Collections.Generic;
using RenleTec.WebApi.Models.EMEA.Common.Responses;
using RenleTec.WebApi.Models.EMEA.TemperatureControl.Enums;

namespace RenleTec.WebApi.Models.EMEA.Contractor.Responses
{
	/// <summary>
	/// Installer view of one heating system, its zones and optional hot water.
	/// </summary>
	public class TemperatureControlSystemDetailContractorResponse
	{
		public TemperatureControlSystemDetailContractorResponse() {}

		/// <summary>
		/// Gets the thermostat id
		/// </summary>
		public string SystemId { get; set; }

		/// <summary>
		/// Gets the temperature control domain id.
		/// </summary>
		public int DomainId { get; set; }

		/// <summary>
		/// Gets the instance within the temperature control domain id.
		/// </summary>
		public int Instance { get; set; }

		/// <summary>
		/// Gets the model type.
		/// </summary>
		public TemperatureControlSystemModelType ModelType { get; set; }

		/// <summary>
		/// Gets the temperature control system mode.
		/// </summary>
		public TemperatureControlSystemMode Mode { get; set; }

		/// <summary>
		/// Gets the end time of the current state.
		/// </summary>
		public System.DateTime? Until { get; set; }

		/// <summary>
		/// Lists the current active faults
		/// </summary>
		public List<ActiveFaultResponse> ActiveFaults { get; set; }

		/// <summary>
		/// Gets the temperature zones that have been added to this system.
		/// </summary>
		public List<TemperatureZoneDetailContractorResponse> Zones { get; set; }

		/// <summary>
		/// Stores the domestic hot water module attached to this thermostat.
		/// </summary>
		public DomesticHotWaterDetailContractorResponse DHW { get; set; }
	}
}
