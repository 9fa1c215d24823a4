/*
 * Pairs a call that subscribes to messages with one that unsubscribes.
 */
namespace Lantalia.App.Core.Services
{
    public interface ISubscribe
    {
        void SubscribeMessages();
        void UnSubscribeMessages();
    }
}
