using System.Collections.Generic;

namespace RenleTec.WebApi.Models.EMEA.Location.Responses
{
	/// <summary>
	/// Current notification emails.
	/// </summary>
	public class LocationNotificationEmailResponse
	{
		public LocationNotificationEmailResponse() {}

		/// <summary>
		/// Gets or sets the emails.
		/// </summary>
		/// <value>
		/// The emails.
		/// </value>
		public List<string> Emails { get; set; }
	}
}
