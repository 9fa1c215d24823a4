namespace Lantalia.App.Core.Models
{
	public class CustomAlertModel
	{
		/// <summary>
		/// Marker id for an alert not yet saved, before the server has assigned one.
		/// </summary>
		public const int EmptyAlertId = -1;

		public CustomAlertModel ()
		{
		}

		/// <summary>
		/// When creating a new custom alert, the server generates the alert id and returns it
		/// </summary>
		public int CustomAlertId { get; set; }

		public string SelectedRoomName { get; set; }

		/// <summary>
		/// True fires above Temperature, false below it.
		/// </summary>
		public bool IsHigherThan { get; set; }

		public int Temperature { get; set; }

		public int Hours { get; set; }
	}
}
