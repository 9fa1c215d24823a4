using System.Collections.Generic;
using RenleTec.WebApi.Models.EMEA.Common.Responses;
using RenleTec.WebApi.Models.EMEA.TemperatureControl.Responses;

namespace RenleTec.WebApi.Models.EMEA.Gateway.Responses
{
	/// <summary>
	/// Live status of a gateway and its systems.
	/// </summary>
	public class GatewayStatusResponse
	{
		public GatewayStatusResponse() {}

		/// <summary>
		/// Gets the gateway id.
		/// </summary>
		public string GatewayId { get; set; }

		/// <summary>
		/// Lists the temperature control systems that are registered with this gateway.
		/// </summary>
		public List<TemperatureControlSystemStatusResponse> TemperatureControlSystems { get; set; }

		/// <summary>
		/// contains a list of current faults such as: low batteries, weak wireless links
		/// or gateway lost connectivity to your service.
		/// </summary>
		public List<ActiveFaultResponse> ActiveFaults { get; set; }

	}
}
