using System.Collections.Generic;

namespace RenleTec.WebApi.Models.EMEA.Location.Responses
{
	/// <summary>
	/// Notification settings as stored, with non-nullable values in each part.
	/// </summary>
	public class LocationNotificationSettingResponse
	{
		public LocationNotificationSettingResponse() {}
		/// <summary>
		/// Gets or sets the Notification setting of gateway lost.
		/// </summary>
		public LocationNotificationGatewayLostSettingResponse GatewayLost { get; set; }

		/// <summary>
		/// Gets or sets Notification setting of System lost.
		/// </summary>
		public LocationNotificationSystemLostSettingResponse SystemLost { get; set; }

		/// <summary>
		/// Gets or sets the Notification setting of communication task failure.
		/// </summary>
		public LocationNotificationCommTaskSettingResponse CommTaskFailures { get; set; }

		/// <summary>
		/// Gets or sets the Notification setting of thermostat battery alert.
		/// </summary>
		public LocationNotificationThermostatAlertsSettingResponse ThermostatAlerts { get; set; }

		/// <summary>
		/// Gets or sets the email notification of location.
		/// </summary>
		public List<string> Emails { get; set; }
	}
}
