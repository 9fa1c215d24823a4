/*
 * Messenger payload that carries a view name for analytics tracking, along with its sender.
 */
using MvvmCross.Plugins.Messenger;

namespace Lantalia.App.Core.Messages
{
    public class AnalyticsTrackViewMessage : MvxMessage
    {
        public AnalyticsTrackViewMessage(object sender, string view)
            : base(sender)
        {
            View = view;
        }

        public string View { get; set; }
    }
}
