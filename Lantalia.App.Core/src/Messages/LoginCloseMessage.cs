/*
 * Defines a messenger message whose only content is the sender.
 */
using MvvmCross.Plugins.Messenger;

namespace Lantalia.App.Core.Messages
{
	public class LoginCloseMessage : MvxMessage
	{
		public LoginCloseMessage(object sender) : base(sender)
		{
		}
	}
}
