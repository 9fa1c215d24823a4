namespace RenleTec.WebApi.Models.EMEA.Location.Responses
{
	/// <summary>
	/// Base class that holds the notification option setting.
	/// For child class that inherts from this abstract class,
	/// it represents response body of user defined notification option setting.
	/// </summary>
	public abstract class NotificationSettingResponseBase
	{
		/// <summary>
		/// Response form with real values; defaults to false and 0 if not set.
		/// </summary>
		protected NotificationSettingResponseBase() {}

		public bool Enabled { get; set; }

		/// <summary>
		/// Delay in minutes before notifying.
		/// </summary>
		public int DelayMinutes { get; set; }
	}
}
