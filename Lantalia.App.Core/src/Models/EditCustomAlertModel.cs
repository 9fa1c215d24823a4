/*
 * Pairs one custom alert with the rooms offered for its zone while the alert is edited.
 */
namespace Lantalia.App.Core.Models
{
	public class EditCustomAlertModel
	{
		public EditCustomAlertModel()
		{
		}

		public CustomAlertModel CustomAlertModel { get; set; }

		public RoomsInModel RoomsInModel { get; set; }
	}
}
