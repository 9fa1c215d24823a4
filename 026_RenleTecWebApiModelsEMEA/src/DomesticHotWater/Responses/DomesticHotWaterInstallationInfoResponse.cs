namespace RenleTec.WebApi.Models.EMEA.DomesticHotWater.Responses
{
	/// <summary>
	/// Ids and capability limits that set what a hot water module accepts.
	/// </summary>
	public class DomesticHotWaterInstallationInfoResponse
	{
		public DomesticHotWaterInstallationInfoResponse() {}

		/// <summary>
		/// Unique identifier of the DHW system.
		/// </summary>
		public string DhwId { get; set; }

		/// <summary>
		/// A DomesticHotWaterStateCapabilitiesResponse object that
		/// delivers DHW state capabilities.
		/// </summary>
		public DomesticHotWaterStateCapabilitiesResponse DhwStateCapabilitiesResponse { get; set; }

		/// <summary>
		/// A ScheduleCapabilitiesResponse object that delivers
		/// a description of the DHW scheduling capabilities.
		/// </summary>
		public DomesticHotWaterScheduleCapabilitiesResponse ScheduleCapabilitiesResponse { get; set; }
	}
}
