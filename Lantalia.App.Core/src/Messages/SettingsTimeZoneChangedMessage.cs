/*
 * Messenger message carrying a TimeZoneItemModel that is assigned after construction and is null
 * if never set.
 */
using MvvmCross.Plugins.Messenger;
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.App.Core.Messages
{
    public class SettingsTimeZoneChangedMessage : MvxMessage
    {
        public SettingsTimeZoneChangedMessage(object sender) : base(sender)
        {
        }

        public TimeZoneItemModel TimeZone { get; set; }
    }
}
