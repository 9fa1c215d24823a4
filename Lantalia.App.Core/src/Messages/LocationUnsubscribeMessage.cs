/*
 * Defines a messenger message carrying the integer LocationId passed with the sender.
 */
using MvvmCross.Plugins.Messenger;

namespace Lantalia.App.Core.Messages
{
	public class LocationUnsubscribeMessage : MvxMessage
	{
		public LocationUnsubscribeMessage(object sender, int locationId) : base(sender)
		{
			LocationId = locationId;
		}

		public int LocationId {get; set;}
	}
}
