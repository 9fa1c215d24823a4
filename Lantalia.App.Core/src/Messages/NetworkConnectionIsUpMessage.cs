/*
 * Messenger message holding only its sender; its arrival by type is the signal.
 */
using MvvmCross.Plugins.Messenger;

namespace Lantalia.App.Core.Messages
{
    public class NetworkConnectionIsUpMessage : MvxMessage
    {
        public NetworkConnectionIsUpMessage(object sender) : base(sender)
        {
        }
    }
}
