/*
 * Defines a messenger message that carries nothing but its sender.
 */
using MvvmCross.Plugins.Messenger;

namespace Lantalia.App.Core.Messages
{
	public class AuthenticationMessage : MvxMessage
	{
		public AuthenticationMessage(object sender) : base(sender)
		{
		}
	}
}
