using System.Collections.Generic;

namespace RenleTec.WebApi.Models.EMEA.Location.Requests
{
	/// <summary>
	/// Replaces the notification email list for a home.
	/// </summary>
	public class ChangeLocationNotificationEmailRequest
	{
		public ChangeLocationNotificationEmailRequest() {}

		/// <summary>
		/// Gets or sets the emails.
		/// </summary>
		/// <value>
		/// The emails.
		/// </value>
		public List<string> Emails { get; set; }
	}
}
