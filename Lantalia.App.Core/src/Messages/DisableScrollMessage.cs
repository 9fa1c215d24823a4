/*
 * Messenger payload telling subscribers whether scrolling is enabled, set from the constructor's
 * flag.
 */
using MvvmCross.Plugins.Messenger;

namespace Lantalia.App.Core.Messages
{
    public class DisableScrollMessage : MvxMessage
    {
        public DisableScrollMessage(object sender, bool isScrollEnabled) : base(sender)
        {
            IsScrollEnabled = isScrollEnabled;
        }

        public bool IsScrollEnabled { get; set; }
    }
}
