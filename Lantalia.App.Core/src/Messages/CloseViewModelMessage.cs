/*
 * Messenger message with no data beyond its sender; only its type matters.
 */
using MvvmCross.Plugins.Messenger;

namespace Lantalia.App.Core.Messages
{
    public class CloseViewModelMessage : MvxMessage
    {
        public CloseViewModelMessage(object sender) : base(sender)
        {
        }
    }
}
