/*
 * Messenger message that tells whether scrolling is in progress, held in a public field.
 */
using MvvmCross.Plugins.Messenger;

namespace Lantalia.App.Core.Messages
{
	public class UpdateScrollStatus : MvxMessage
	{
		public bool IsScrolling;

		public UpdateScrollStatus(object sender, bool isScrolling) : base(sender)
		{
			IsScrolling = isScrolling;
		}
	}
}
