using System.Collections.Generic;

namespace RenleTec.WebApi.Models.EMEA.Location.Requests
{
	/// <summary>
	/// Email list for notifications on its own.
	/// </summary>
	public class LocationNotificationEmailsSettingRequest
	{
		public LocationNotificationEmailsSettingRequest() {}

		/// <summary>
		/// Gets or sets the emails.
		/// </summary>
		/// <value>
		/// The emails.
		/// </value>
		public List<string> Emails { get; set; }
	}
}
