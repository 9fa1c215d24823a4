using System.Collections.Generic;
using RenleTec.WebApi.Models.EMEA.Common.Responses;
using RenleTec.WebApi.Models.EMEA.TemperatureZone.Enums;

namespace RenleTec.WebApi.Models.EMEA.Contractor.Responses
{
	/// <summary>
	/// Installer view of one zone with its limits and current setpoint.
	/// </summary>
	public class TemperatureZoneDetailContractorResponse
	{
		public TemperatureZoneDetailContractorResponse() {}

		/// <summary>
		/// Gets the zone id.
		/// </summary>
		public string ZoneId { get; set; }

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
		public TemperatureZoneModelType ModelType { get; set; }

		/// <summary>
		/// Gets the zone type.
		/// </summary>
		public TemperatureZoneType ZoneType { get; set; }

		/// <summary>
		/// Gets the name of the zone.
		/// Default is the name of the room, but the user
		/// can change it depending on its purpose, i.e. "Mum's Office",
		/// "The Hairdressers".
		/// </summary>
		public string Name { get; set; }

		/// <summary>
		/// Gets the Temperature.
		/// </summary>
		public decimal? Temperature { get; set; }

		/// <summary>
		/// Gets whether the temperature is available.
		/// </summary>
		public bool IsTemperatureAvailable { get; set; }

		/// <summary>
		/// Lists the current active faults
		/// </summary>
		public List<ActiveFaultResponse> ActiveFaults { get; set; }

		/// <summary>
		/// Gets the heat set point.
		/// </summary>
		public decimal? HeatSetpoint { get; set; }

		/// <summary>
		/// Gets the setpoint mode.
		/// </summary>
		public TemperatureZoneSetpointMode SetpointMode { get; set; }

		/// <summary>
		/// Gets the end time of the current setpoint.
		/// </summary>
		public System.DateTime? Until { get; set; }

		/// <summary>
		/// Maximum heat setpoint
		/// </summary>
		public decimal MaxHeatSetpoint { get; set; }

		/// <summary>
		/// Gets the minimum heat setpoint
		/// </summary>
		public decimal MinHeatSetpoint { get; set; }
	}
}
