/*
 * Messenger message carrying the SystemStatus value passed to the constructor, which stays
 * settable afterwards through SystemModeType.
 */
using Lantalia.App.Core.Enums;
using MvvmCross.Plugins.Messenger;

namespace Lantalia.App.Core.Messages
{
    public class SecuritySystemModeItemSelectedMessage : MvxMessage
    {
        public SecuritySystemModeItemSelectedMessage(object sender, SystemStatus systemModeType) : base(sender)
        {
            SystemModeType = systemModeType;
        }

        public SystemStatus SystemModeType { get; set; }
    }
}
