/*
 * Messenger message with a Status and an optional QuickAction, both set after construction. A null
 * QuickAction means none was given.
 */
using MvvmCross.Plugins.Messenger;
using Lantalia.DataServices.Facades.Models.Enums;
using Lantalia.App.Core.Enums;

namespace Lantalia.App.Core.Messages
{
    public class SettingsSmartConnectionRuleChangedMessage : MvxMessage
    {
        public SettingsSmartConnectionRuleChangedMessage(object sender) : base(sender)
        {
        }

        public SystemStatus Status { get; set; }

        public QuickActionType? QuickAction { get; set; }
    }
}
