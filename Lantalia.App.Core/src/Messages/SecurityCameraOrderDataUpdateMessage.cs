/*
 * Messenger message with no payload besides the sender; only its type is meaningful.
 */
using MvvmCross.Plugins.Messenger;

namespace Lantalia.App.Core.Messages
{
    public class SecurityCameraOrderDataUpdateMessage : MvxMessage
    {
        public SecurityCameraOrderDataUpdateMessage(object sender) : base(sender)
        {
        }
    }
}
