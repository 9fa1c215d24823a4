/*
 * Defines a messenger message with no payload beyond the sender it receives.
 */
using MvvmCross.Plugins.Messenger;

namespace Lantalia.App.Core.Messages
{
	public class DemoModeMessagePlatformNetworkReset : MvxMessage
	{
		public DemoModeMessagePlatformNetworkReset (object sender) 
			: base (sender)
		{
		}
	}
}
