using System.Collections.Generic;

namespace RenleTec.WebApi.Models.EMEA.Contractor.Responses
{
	/// <summary>
	/// Installer view of one home with all its gateways.
	/// </summary>
	public class LocationDetailContractorResponse
	{
		public LocationDetailContractorResponse() {}

		/// <summary>
		/// Information about location
		/// </summary>
		public LocationContractorResponse LocationInfo { get; set; }

		/// <summary>
		/// Details about gateways related to the location
		/// </summary>
		public List<GatewayDetailContractorResponse> Gateways { get; set; }
	}
}
