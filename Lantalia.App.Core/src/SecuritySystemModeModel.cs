/*
 * Represents a selectable security mode in a menu list and stores that mode as a bindable
 * property. ItemPressed logs the item name and publishes a message carrying the mode, for
 * whichever view model has subscribed.
 */
using MvvmCross.Core.ViewModels;
using Lantalia.App.Core.Enums;
using Lantalia.App.Core.Helpers;
using Lantalia.App.Core.Messages;
using Lantalia.App.Core.ViewModels;

namespace Lantalia.App.Core
{
    public class SecuritySystemModeModel : SystemStatusBaseModel
    {
        private SystemStatus _securityModeType;
        public SystemStatus SecurityModeType
        {
            get { return _securityModeType; }
            set
            {
                SetProperty(ref _securityModeType, value);
            }
        }

        /// <summary>
        /// Builds a new command on each read. Name comes from the base model and stays null if it
        /// was never set.
        /// </summary>
        public IMvxCommand ItemPressed => new MvxCommand(() =>
        {
            // Menu review. If you are changing this view remember to update the crumb names to kepp them aligned!
            Logger.Trace("SecurityMenuItem.ItemPressed - " + Name);
            MvxMessenger.Publish(new SecuritySystemModeItemSelectedMessage(this, SecurityModeType));
        });

        public SecuritySystemModeModel(IBaseIoCContainer baseIoCContainer) : base(baseIoCContainer) { }
    }
}
