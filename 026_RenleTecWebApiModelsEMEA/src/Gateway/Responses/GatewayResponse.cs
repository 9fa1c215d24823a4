using System;

namespace RenleTec.WebApi.Models.EMEA.Gateway.Responses
{
	/// <summary>
	/// Basic gateway identity and link type.
	/// </summary>
	public class GatewayResponse
	{
		public GatewayResponse() {}

		/// <summary>
		/// Unique identifier of the gateway.
		/// </summary>
		public String GatewayId { get; set; }

		/// <summary>
		/// The mac.
		/// </summary>
		public string Mac { get; set; }

		/// <summary>
		/// Gets or sets the CRC assosiated with the gateway.
		/// </summary>
		public string Crc { get; set; }

		/// <summary>
		/// Returns true if gateway is connected through WiFi.
		/// Return false if gateway is connected through ethernet.
		/// </summary>
		public bool IsWiFi { get; set; }

	}
}
