namespace Lantalia.App.Core.Models
{
	/// <summary>
	/// Result of creating, updating or deleting a custom alert.
	/// </summary>
	public class CustomAlertCrudResultModel
	{
		public CustomAlertCrudResultModel()
		{
		}

		/// <summary>
		/// when posting a new alert, this is the server generated alert id
		/// if updating an existing alert, this will be the passed in value (unchanged)
		/// if deleting an alert, this will be the passed in value (unchanged)
		/// </summary>
		public int AlertId { get; set; }

		/// <summary>
		/// the linked zone id
		/// </summary>
		public int ZoneId { get; set; }
	}
}
