/*
 * Defines a messenger message whose only content is the sender.
 */
using MvvmCross.Plugins.Messenger;

namespace Lantalia.App.Core.Messages
{
	public class LocationDataUpdateEasterEggMessage : MvxMessage
	{
		public LocationDataUpdateEasterEggMessage(object sender) : base(sender)
		{
			
		}
	}
}
