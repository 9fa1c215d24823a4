/*
 * Messenger message with only a sender; receiving its type is the entire notification.
 */
using MvvmCross.Plugins.Messenger;

namespace Lantalia.App.Core.Messages
{
    public class LocationPartialArmModeUpdateMessage : MvxMessage
    {        
        public LocationPartialArmModeUpdateMessage(object sender) : base(sender)
        {
        }
    }
}
