using System.Collections.Generic;
using RenleTec.WebApi.Models.EMEA.Common.Responses;

namespace RenleTec.WebApi.Models.EMEA.Contractor.Responses
{
	/// <summary>
	/// Installer view of one gateway and the systems below it.
	/// </summary>
	public class GatewayDetailContractorResponse
	{
		public GatewayDetailContractorResponse() {}

		/// <summary>
		/// Gets the gateway id.
		/// </summary>
		public string GatewayId { get; set; }

		/// <summary>
		/// Gets the mac id.
		/// </summary>
		public string Mac { get; set; }

		/// <summary>
		/// Gets whether the gateway is connected through wifi.
		/// </summary>
		public bool IsWifi { get; set; }

		/// <summary>
		/// Gets whether the gateway is believed to be alive
		/// </summary>
		public bool IsAlive { get; set; }

		/// <summary>
		/// Stores the temperature control systems attached to this gateway.
		/// </summary>
		public List<TemperatureControlSystemDetailContractorResponse> TemperatureControlSystems { get; set; }

		/// <summary>
		/// current active gateway faults, for example if the gateway lost connectivity or
		/// batteries of encodersare low. The API will return the ActiveFaults so that if apps need to custimize user notification about faults
		/// they can know what faults are active at the moment.
		/// </summary>
		public List<ActiveFaultResponse> ActiveFaults { get; set; }

	}
}
