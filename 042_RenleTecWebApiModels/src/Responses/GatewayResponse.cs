/*
 * A gateway with its ID, Mac and Crc strings, its devices, its location and an upgrade flag.
 */
namespace RenleTec.WebApi.Models.Responses
{
	using System.Collections.Generic;

	public class GatewayResponse
	{
		public int GatewayID { get; set; }
		public string Mac { get; set; }
		public string Crc { get; set; }

		public List<DeviceResponse> Devices { get; set; }
		public int LocationId { get; set; }
		public bool IsUpgrading { get; set; }
	}
}
