/*
 * Defines a messenger message whose only content is the sender.
 */
using MvvmCross.Plugins.Messenger;

namespace Lantalia.App.Core.Messages
{
	public class LocationDataUpdateMessage : MvxMessage
	{
		public LocationDataUpdateMessage(object sender) : base(sender)
		{
			
		}
	}
}
