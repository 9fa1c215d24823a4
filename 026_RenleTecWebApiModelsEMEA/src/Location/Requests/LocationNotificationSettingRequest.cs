using System.Collections.Generic;

namespace RenleTec.WebApi.Models.EMEA.Location.Requests
{
	/// <summary>
	/// Notification settings for a home; null parts show which settings were not sent.
	/// </summary>
	public class LocationNotificationSettingRequest
	{
		public LocationNotificationSettingRequest() {}
		/// <summary>
		/// Gets or sets the Notification setting of gateway lost.
		/// </summary>
		public LocationNotificationGatewayLostSettingRequest GatewayLost { get; set; }

		/// <summary>
		/// Gets or sets Notification setting of System lost.
		/// </summary>
		public LocationNotificationSystemLostSettingRequest SystemLost { get; set; }

		/// <summary>
		/// Gets or sets the Notification setting of communication task failure.
		/// </summary>
		public LocationNotificationCommTaskSettingRequest CommTaskFailures { get; set; }

		/// <summary>
		/// Gets or sets the Notification setting of thermostat battery alert.
		/// </summary>
		public LocationNotificationThermostatAlertsSettingRequest ThermostatAlerts { get; set; }

		/// <summary>
		/// Gets or sets the email notification of location.
		/// </summary>
		public List<string> Emails { get; set; }
	}
}
