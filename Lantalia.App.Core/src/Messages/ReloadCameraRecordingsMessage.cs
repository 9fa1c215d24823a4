/*
 * Messenger message that carries just the sender; the type alone conveys the event.
 */
using MvvmCross.Plugins.Messenger;

namespace Lantalia.App.Core.Messages
{
    public class ReloadCameraRecordingsMessage : MvxMessage
    {
        public ReloadCameraRecordingsMessage(object sender) : base(sender)
        {
        }
    }
}
