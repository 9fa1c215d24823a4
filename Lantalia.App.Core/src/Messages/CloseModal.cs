/*
 * Defines a messenger message whose ShouldCloseView flag is true unless the caller passes false.
 */
using MvvmCross.Plugins.Messenger;

namespace Lantalia.App.Core.Messages
{
	public class CloseModal : MvxMessage
	{
		public bool ShouldCloseView{get;set;}

		public CloseModal (object sender, bool shouldCloseView = true) 
			: base (sender)
		{
			ShouldCloseView = shouldCloseView;
		}
	}
}
