/*
 * Defines a messenger message carrying a single flag telling receivers whether to show the
 * activity indicator.
 */
using MvvmCross.Plugins.Messenger;

namespace Lantalia.App.Core.Messages
{
	public class ShowActivityIndicatorMessage : MvxMessage
	{
		public ShowActivityIndicatorMessage(object sender, bool showActivityIndicstor) : base(sender)
		{
			ShowActivityIndicstor = showActivityIndicstor;
		}

		public bool ShowActivityIndicstor { get; set;}
	}
}
