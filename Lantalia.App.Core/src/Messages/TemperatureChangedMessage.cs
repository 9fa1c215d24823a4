/*
 * Holds two messenger signals that carry only their sender: one for a temperature or quick-action
 * change, and one for a change in temperature data loading.
 */
using MvvmCross.Plugins.Messenger;

namespace Lantalia.App.Core.Messages
{
    public class TemperatureOrQuickActionChangedMessage : MvxMessage
    {
        public TemperatureOrQuickActionChangedMessage(object sender)
            : base(sender)
        {
        }
    }

    public class TemperatureDataLoadChangeMessage : MvxMessage
    {
        public TemperatureDataLoadChangeMessage(object sender)
            : base(sender)
        {
        }
    }
}
