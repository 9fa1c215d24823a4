/*
 * Messenger payload about network activity with two flags, Incrementing and Reset, both set at
 * construction. Reset stays false unless the sender passes it.
 */
using MvvmCross.Plugins.Messenger;

namespace Lantalia.App.Core.Messages
{
    public class NetworkActivityMessage : MvxMessage
    {
        public NetworkActivityMessage(object sender, bool incrementing, bool reset = false) : base(sender)
        {
            Incrementing = incrementing;
            Reset = reset;
        }

        public bool Incrementing { get; set; }
        public bool Reset { get; set; }
    }
}
