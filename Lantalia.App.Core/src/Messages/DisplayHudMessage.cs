/*
 * Messenger payload saying whether the HUD is shown; StringPickerRadioViewModel publishes it on
 * every IsHudDisplayed set.
 */
using MvvmCross.Plugins.Messenger;

namespace Lantalia.App.Core.Messages
{
    public class DisplayHudMessage : MvxMessage
    {
        public DisplayHudMessage(object sender, bool isHudDisplayed) : base(sender)
        {
            IsHudDisplayed = isHudDisplayed;
        }

        public bool IsHudDisplayed { get; set; }
    }
}
