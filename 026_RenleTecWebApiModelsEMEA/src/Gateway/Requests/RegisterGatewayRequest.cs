/*
 * Request body with MacId and Crc strings for registering a gateway.
 */
using System;

namespace RenleTec.WebApi.Models.EMEA.Gateway.Requests
{
	public class RegisterGatewayRequest
	{
		public RegisterGatewayRequest() {}

		public String MacId { get; set; }

		public String Crc { get; set; }
	}
}
