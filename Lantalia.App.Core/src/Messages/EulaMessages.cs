/*
 * Three message types carry EULA events through the MvvmCross messenger. Two of them carry only
 * the sender, and the acceptance message also has a flag.
 */
using MvvmCross.Plugins.Messenger;
using Jallavik.Utilities;
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.App.Core.Messages
{
    public class HaveEulaUrlMessage :MvxMessage
    {
        public HaveEulaUrlMessage(object sender)
            : base(sender)
        {
            
        }
    }
    public class RejectedEulaMessage : MvxMessage
    {
        public RejectedEulaMessage(object sender)
            : base(sender)
        {
        }
    }
    public class AcceptedEulaMessage : MvxMessage
    {
        /// <summary>
        /// The constructor does not set this flag, so it stays false until the sender assigns it.
        /// </summary>
        public bool Accepted { get; set; }

        public AcceptedEulaMessage(object sender)
            : base(sender)
        {

        }
    }
}
