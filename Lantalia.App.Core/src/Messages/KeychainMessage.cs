/*
 * Defines a messenger message with an InKeychain flag backed by a private field. The sender-only
 * constructor leaves the flag at false, the bool default.
 */
using MvvmCross.Plugins.Messenger;

namespace Lantalia.App.Core.Messages
{
	public class KeychainMessage : MvxMessage
	{
		private bool _inKeychain;

		public KeychainMessage (object sender)
            : base(sender)
		{
			
		}

		public KeychainMessage(object sender, bool inKeychain)
		: base(sender)
		{
			_inKeychain = inKeychain;
		}

		public bool InKeychain
		{ 
			get { return _inKeychain; }
			set { _inKeychain = value; }
		}
	}
}
