/*
 * Defines a Messenger message that announces a schedule reload, carrying whether the schedule
 * changed.
 */
namespace Lantalia.App.Core.Messages
{
    using MvvmCross.Plugins.Messenger;
    using Lantalia.App.Core.Enums;

    public class ReloadScheduleMessage : MvxMessage
    {
        public ReloadScheduleMessage(object sender, bool scheduleupdated)
            : base(sender)
        {
            IsUpdated = scheduleupdated;
        }

        public bool IsUpdated { get; set; }
    }
}
