/*
 * Messenger payload for an analytics event. Category and action are required, label defaults to
 * null and number to 0. All four stay settable after construction.
 */
using MvvmCross.Plugins.Messenger;

namespace Lantalia.App.Core.Messages
{
    public class AnalyticsTrackEventMessage : MvxMessage
    {
        public AnalyticsTrackEventMessage(object sender, string category, string action, string label = null, int number = 0)
            : base(sender)
        {
            Category = category;
            Action = action;
            Label = label;
            Number = number;
        }
        public string Category{ get; set; }
        public string Action{ get; set; }
        public string Label{ get; set; }
        public int Number{ get; set; }
    }
}
