using System.Collections.Generic;
using RenleTec.WebApi.Models.EMEA.Gateway.Responses;

namespace RenleTec.WebApi.Models.EMEA.Location.Responses
{
	/// <summary>
	/// Describes the installation information for the specified location and its gateways
	/// </summary>
	public class LocationInstallationInfoResponse
	{
		/// <summary>
		/// Home info plus gateway setup tree.
		/// </summary>
		public LocationInstallationInfoResponse() {}

		/// <summary>
		/// Basic information for the specified location
		/// </summary>
		public LocationResponse LocationInfo { get; set; }

		/// <summary>
		/// Installation information of the locations gateways
		/// </summary>
		public List<GatewayInstallationInfoResponse> Gateways { get; set; }
	}
}
