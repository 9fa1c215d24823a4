/*
 * Messenger message with no fields of its own; subscribers respond to its type.
 */
using MvvmCross.Plugins.Messenger;

namespace Lantalia.App.Core.Messages
{
    public class ReloadCameraOrderSettingsMessage : MvxMessage
    {
        public ReloadCameraOrderSettingsMessage(object sender) : base(sender)
        {
        }
    }
}
