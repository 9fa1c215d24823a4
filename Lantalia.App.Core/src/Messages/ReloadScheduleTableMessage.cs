/*
 * Defines an empty Messenger message that tells listeners to reload the schedule table.
 */
namespace Lantalia.App.Core.Messages
{
    using MvvmCross.Plugins.Messenger;
    public class ReloadScheduleTableMessage : MvxMessage
    {
        public ReloadScheduleTableMessage(object sender) : base(sender)
        {
        }
    }
}
