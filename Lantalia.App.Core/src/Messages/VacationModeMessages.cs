/*
 * Defines a messenger message that carries only its sender, nested inside an otherwise empty
 * holder class.
 */
using MvvmCross.Plugins.Messenger;
using Jallavik.Utilities;
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.App.Core.Messages
{
    public class VacationModeMessages
    {
        /// <summary>
        /// Code outside the holder must name it as VacationModeMessages.VacationModeCancelMessage.
        /// </summary>
        public class VacationModeCancelMessage : MvxMessage
        {
            public VacationModeCancelMessage(object sender)
                : base(sender)
            {
            }
        }
    }
}
