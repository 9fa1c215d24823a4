/*
 * A NetworkMessage subtype that adds nothing beyond its sender and request id.
 */
using MvvmCross.Plugins.Messenger;

namespace Lantalia.App.Core.Messages
{
	public class ApiGeneralErrorMessage : NetworkMessage
	{
		public ApiGeneralErrorMessage(object sender, int requestId) : base(sender, requestId)
		{
		   
		}
	}

}
