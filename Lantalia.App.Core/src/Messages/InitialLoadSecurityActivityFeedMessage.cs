/*
 * Derives from LoadSecurityActivityFeedMessage without adding data, so only its distinct type sets
 * it apart.
 */
using MvvmCross.Plugins.Messenger;

namespace Lantalia.App.Core.Messages
{
    public class InitialLoadSecurityActivityFeedMessage : LoadSecurityActivityFeedMessage
    {  
        public InitialLoadSecurityActivityFeedMessage(object sender) : base(sender)
        {
        }
    }
}
