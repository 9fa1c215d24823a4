using System.Collections.Generic;
using RenleTec.WebApi.Models.EMEA.DomesticHotWater.Responses;
using RenleTec.WebApi.Models.EMEA.TemperatureControl.Enums;
using RenleTec.WebApi.Models.EMEA.TemperatureZone.Response;

namespace RenleTec.WebApi.Models.EMEA.TemperatureControl.Responses
{
	/// <summary>
	/// Setup of one heating system, with its zones, hot water and allowed modes.
	/// </summary>
	public class TemperatureControlSystemInstallationInfoResponse
	{
		public TemperatureControlSystemInstallationInfoResponse() {}

		/// <summary>
		/// Unique identifier of the temperature control system.
		/// </summary>
		public string SystemId { get; set; }

		/// <summary>
		/// Gets the model type.
		/// </summary>
		public TemperatureControlSystemModelType ModelType { get; set; }

		/// <summary>
		/// Gets the temperature zones that have been added to this system.
		/// </summary>
		public List<TemperatureZoneInstallationInfoResponse> Zones { get; set; }

		/// <summary>
		/// Gets the domestic hot water module attached to this thermostat.
		/// </summary>
		public DomesticHotWaterInstallationInfoResponse DHW { get; set; }

		/// <summary>
		/// Gets the temperature control system modes that can be set on this system.
		/// </summary>
		public List<TemperatureControlSystemModeCapabilitiesResponse> AllowedSystemModes { get; set; }
	}
}
