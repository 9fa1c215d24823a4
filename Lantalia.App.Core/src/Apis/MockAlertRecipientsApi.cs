/*
 * Returns a fixed list of four recipients for any location through the base class queue, so the
 * success callback runs later from the timer rather than inside the call; the error callback is
 * never used.
 */
using System.Collections.Generic;
using Lantalia.App.Core.Models;

namespace Lantalia.App.Core.Apis
{
	public class MockAlertRecipientsApi
		: BaseMockApi
		, IAlertRecipientsApi
	{
		public void GetAlertRecipients(int requestId, string locationId, System.Action<int, SettingsRecipientsModel> success, System.Action<int, System.Exception> error)
		{
			// Currentindex and TotalItems give each entry its position, 0 to 3 out of 4, and
			// LocationId echoes the argument.
			Enqueue(() => success.Invoke(requestId, new SettingsRecipientsModel 
				{ 
					Recipients = new List<SettingsRecipientModel>
					{
						new SettingsRecipientModel{RecipientEmail = "recipient1@mail.example", RecipientId = 1, Currentindex = 0, TotalItems = 4},
						new SettingsRecipientModel{RecipientEmail = "recipient2@mail.example", RecipientId = 2, Currentindex = 1, TotalItems = 4},
						new SettingsRecipientModel{RecipientEmail = "recipient3@mail.example", RecipientId = 3, Currentindex = 2, TotalItems = 4},
						new SettingsRecipientModel{RecipientEmail = "recipient4@mail.example", RecipientId = 4, Currentindex = 3, TotalItems = 4}
					},
					LocationId = locationId
				}));
		}
	}
}
