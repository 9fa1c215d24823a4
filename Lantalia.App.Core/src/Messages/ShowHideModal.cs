/*
 * Carries one settable ShowView flag, taken from the constructor, to messenger subscribers.
 */
using MvvmCross.Plugins.Messenger;

namespace Lantalia.App.Core.Messages
{
	public class ShowHideModal : MvxMessage
	{
		public ShowHideModal (object sender, bool showView) 
			: base (sender)
		{
			ShowView = showView;
		}

		public bool ShowView {get; set;}
	}
}
