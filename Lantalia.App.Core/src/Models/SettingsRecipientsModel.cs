/*
 * Holds the alert email recipients of one location. Each recipient keeps its id, email, current
 * index and the total item count, so a single entry knows its position in the list. The location
 * id is stored as a string.
 */
using System.Collections.Generic;

namespace Lantalia.App.Core.Models
{
	public class SettingsRecipientsModel
	{
		public SettingsRecipientsModel()
		{
		}
		
		public string LocationId { get; set; }
        
		public List<SettingsRecipientModel> Recipients { get; set; } 
	}

	public class SettingsRecipientModel
	{
		public const int EmptyAlertId = -1;

		public SettingsRecipientModel ()
		{
		}

		public int RecipientId { get; set; }

		public string RecipientEmail { get; set; }

		public int Currentindex{ get; set; }

		public int TotalItems{ get; set; }
	}
}
