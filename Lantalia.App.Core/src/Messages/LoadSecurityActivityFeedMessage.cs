/*
 * Messenger message with no payload beyond the sender; its type is the whole signal.
 */
using MvvmCross.Plugins.Messenger;

namespace Lantalia.App.Core.Messages
{
    public class LoadSecurityActivityFeedMessage : MvxMessage
    {
        public LoadSecurityActivityFeedMessage(object sender) : base(sender)
        {
        }
    }
}
