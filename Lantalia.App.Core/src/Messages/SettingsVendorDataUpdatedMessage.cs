/*
 * Messenger message containing only its sender; subscribers react to its type.
 */
using MvvmCross.Plugins.Messenger;

namespace Lantalia.App.Core.Messages
{
    public class SettingsVendorDataUpdatedMessage : MvxMessage
    {
        public SettingsVendorDataUpdatedMessage(object sender) : base(sender)
        {
        }
    }
}
