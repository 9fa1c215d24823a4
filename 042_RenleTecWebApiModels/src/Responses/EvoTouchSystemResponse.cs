/*
 * A system with its device ID, quick action and optional next time, location, upgrade flag and
 * list of devices.
 */
using System;
using System.Collections.Generic;

namespace RenleTec.WebApi.Models.Responses
{
	public class EvoTouchSystemResponse
	{
		public int SystemDeviceID { get; set; }
		public string QuickAction { get; set; }
		public DateTime? QuickActionNextTime { get; set; }
		public int LocationId { get; set; }
		public bool IsUpgrading { get; set; }

		public List<DeviceResponse> Devices { get; set; }
	}
}
