/*
 * Same shape as DisplayHudMessage but a separate type, so the messenger, which routes by type,
 * delivers it only to its own subscribers.
 */
using MvvmCross.Plugins.Messenger;

namespace Lantalia.App.Core.Messages
{
    public class DisplayScheduleHudMessage : MvxMessage
    {
        public DisplayScheduleHudMessage(object sender, bool isHudDisplayed)
            : base(sender)
        {
            IsHudDisplayed = isHudDisplayed;
        }

        public bool IsHudDisplayed { get; set; }
    }
}
