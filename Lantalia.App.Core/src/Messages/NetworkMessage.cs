/*
 * Defines a messenger message tagged with a request id. The id is kept in a readonly field, so it
 * cannot change once the message is built.
 */
using MvvmCross.Plugins.Messenger;

namespace Lantalia.App.Core.Messages
{
	public class NetworkMessage : MvxMessage
	{
		private readonly int _requestId;

		public NetworkMessage(object sender, int requestId) : base(sender)
		{
			_requestId = requestId;
		}

		public int RequestId
		{
			get { return _requestId; }
		}
	}
}
