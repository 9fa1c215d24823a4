/*
 * Carries only the gateway MAC string of a location.
 */
using System;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.App
{
    public class LocationGatewayInfoResponse
	{
        public LocationGatewayInfoResponse() { }

        public String GatewayMac { get; set; }
	}
}
