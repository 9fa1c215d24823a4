/*
 * Messenger payload carrying whether gestures are enabled, taken from the constructor's flag.
 */
using MvvmCross.Plugins.Messenger;

namespace Lantalia.App.Core.Messages
{
    public class GetstureFlagMessage : MvxMessage
    {
        public GetstureFlagMessage(object sender, bool isGestureEnabled) : base(sender)
        {
            IsGestureEnabled = isGestureEnabled;
        }

        public bool IsGestureEnabled { get; set; }
    }
}
