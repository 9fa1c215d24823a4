/*
 * Describes one device: its ID, model and version strings, name, MAC ID, alive and upgrading
 * flags, and one nested response per part, such as thermostat, humidifier, dehumidifier, fan,
 * schedule, Ota capabilities, alert settings and settings, plus a list of events. Nested members
 * are null until set, so a device without one of these parts can leave it null.
 */
namespace RenleTec.WebApi.Models.Responses
{
	using System.Collections.Generic;

	public class DeviceResponse
	{
		public int DeviceID { get; set; }

		public string ThermostatModelType { get; set; }
		public string ThermostatVersion { get; set; }
		public string Name { get; set; }

		public ThermostatResponse Thermostat { get; set; }
		public HumidifierResponse Humidifier { get; set; }
		public DehumidifierResponse Dehumidifier { get; set; }
		public FanResponse Fan { get; set; }
		public List<DrEventResponse> DrEvents { get; set; }
		public ScheduleResponse Schedule { get; set; }
		public OtaCapabilitiesResponse OtaCapabilities { get; set; }
		public AlertSettingsResponse AlertSettings { get; set; }

		public bool IsUpgrading { get; set; }
		public bool IsAlive { get; set; }

		public IsuSettingsResponse Settings { get; set; }

		public string MacId { get; set; }
	}
}
