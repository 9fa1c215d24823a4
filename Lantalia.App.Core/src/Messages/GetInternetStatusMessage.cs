/*
 * Holds two messenger messages: one asks for a network receiver to be registered and says whether
 * demo mode is on, and the other asks for it to be unregistered.
 */
using MvvmCross.Plugins.Messenger;


namespace Lantalia.App.Core.Messages
{
    public class RegisterNetworkReceiverMessage : MvxMessage
    {
		public bool IsDemoMode;
        public RegisterNetworkReceiverMessage(object sender, bool isDemoMode) : base(sender)
        {
			IsDemoMode = isDemoMode;
        }
    }

    public class UnRegsiterNetworkReceiverMessage : MvxMessage
    {
        public UnRegsiterNetworkReceiverMessage(object sender) : base(sender)
        {

        }
    }
}
