namespace RenleTec.WebApi.Models.EMEA.Location.Requests
{
	/// <summary>
	/// Base class that holds the notification option setting with nullable fields.
	/// For child class that inherts from this abstract class,
	/// it represents request body for user defined notification option setting.
	/// </summary>
	public abstract class NotificationSettingRequestBase
	{
		/// <summary>
		/// Protected so that only the named subtypes are created.
		/// </summary>
		protected NotificationSettingRequestBase() {}

		/// <summary>
		/// Gets or sets a value indicating whether [enabled].
		/// True if notification is enabled, false if it is disabled.
		/// </summary>
		/// <value>
		/// <c>true</c> if [enabled]; otherwise, <c>false</c>.
		/// </value>
		public bool? Enabled { get; set; }

		/// <summary>
		/// Gets or sets the delay in minutes prior to sending a notification.
		/// </summary>
		/// <value>
		/// The delay minutes.
		/// </value>
		public int? DelayMinutes { get; set; }
	}
}
