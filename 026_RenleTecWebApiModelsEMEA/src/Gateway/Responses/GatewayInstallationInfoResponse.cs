using System.Collections.Generic;
using RenleTec.WebApi.Models.EMEA.TemperatureControl.Responses;

namespace RenleTec.WebApi.Models.EMEA.Gateway.Responses
{
	/// <summary>
	/// Gateway with the setup of its systems.
	/// </summary>
	public class GatewayInstallationInfoResponse
	{
		public GatewayInstallationInfoResponse() {}

		/// <summary>
		/// Basic information of the gateway.
		/// </summary>
		public GatewayResponse GatewayInfo { get; set; }

		/// <summary>
		/// Lists the temperature control systems that are registered with this gateway.
		/// </summary>
		public List<TemperatureControlSystemInstallationInfoResponse> TemperatureControlSystems { get; set; }
	}
}
