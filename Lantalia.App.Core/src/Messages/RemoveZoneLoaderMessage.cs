using MvvmCross.Plugins.Messenger;

namespace Lantalia.App.Core.Messages
{
	public class RemoveZoneLoaderMessage : MvxMessage
	{
		/// <summary>
		/// Carries no data; the message type alone is the signal.
		/// </summary>
		public RemoveZoneLoaderMessage (object sender) 
			: base (sender)
		{
		}
	}
}
