/*
 * Carries a stack trace string through the MvvmCross messenger, stored exactly as the sender
 * passes it in.
 */
using MvvmCross.Plugins.Messenger;

namespace Lantalia.App.Core.Messages
{
    public class InternalErrorTrackingMessage : MvxMessage
    {
        public InternalErrorTrackingMessage(object sender, string stackTrace)
            : base(sender)
        {
            StackTrace = stackTrace;
        }

        public string StackTrace { get; set; }
    }
}
