using System.Collections.Generic;
using RenleTec.WebApi.Models.EMEA.Gateway.Responses;

namespace RenleTec.WebApi.Models.EMEA.Location.Responses
{
	/// <summary>
	/// Describes the status information for the specified location and its gateways
	/// </summary>
	public class LocationStatusResponse
	{
		/// <summary>
		/// Live status for a home, split by gateway.
		/// </summary>
		public LocationStatusResponse() {}

		/// <summary>
		/// Id only; full home data comes through other responses.
		/// </summary>
		public string LocationId { get; set; }

		/// <summary>
		/// Status information of the locations gateways
		/// </summary>
		public List<GatewayStatusResponse> Gateways { get; set; }
	}
}
