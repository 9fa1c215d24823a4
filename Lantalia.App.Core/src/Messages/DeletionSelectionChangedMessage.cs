/*
 * Messenger message carrying nothing but its sender; subscribers act on its type alone.
 */
using MvvmCross.Plugins.Messenger;

namespace Lantalia.App.Core.Messages
{
    public class DeletionSelectionChangedMessage : MvxMessage
    {
        public DeletionSelectionChangedMessage(object sender) : base(sender) 
        {
        }
    }
}
