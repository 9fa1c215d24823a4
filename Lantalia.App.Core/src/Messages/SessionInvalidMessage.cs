using MvvmCross.Plugins.Messenger;

namespace Lantalia.App.Core.Messages
{
    /// <summary>
    /// Messenger message with an UnsubscribeThisMessage flag that is false unless the sender passes
    /// true.
    /// </summary>
    public class SessionInvalidMessage : MvxMessage
    {
        public SessionInvalidMessage(object sender, bool unsubscribeThisMessage = false) : base(sender)
        {
            UnsubscribeThisMessage = unsubscribeThisMessage;
        }

        public bool UnsubscribeThisMessage { get; set; }
    }
}
