/*
 * Shared base for the system error screens, holding the location's id, name and type. Init copies
 * these from Parameters, upper-cases the name and publishes a LocationChangedMessage with that
 * name and this view model as sender. ClickedSupportLink opens the configured web portal link.
 * Subclasses add their own texts and commands.
 */
using ExternalConfigurations;
using MvvmCross.Core.ViewModels;
using MvvmCross.Plugins.Messenger;
using Lantalia.App.Core.Messages;
using Lantalia.App.Core.Resources.LocalStrings;
using Lantalia.App.Core.Services;
using Lantalia.DataServices.Facades.Models.Enums;

namespace Lantalia.App.Core.ViewModels
{
    public class ErrorSystemBaseViewModel : BaseViewModel
    {
        private string _locationName;
        private string _locationId;
        private TypeOfLocation _locationType;
        public MvxSubscriptionToken LocationSettingsToken { get; set; }
        
        public ErrorSystemBaseViewModel(IBaseIoCContainer baseServiceContainer) : base(baseServiceContainer)
        {
        }
        
        /// <summary>
        /// LocationName must not be null because it is upper-cased. The name is assigned before
        /// publishing, so the message carries the upper-case form.
        /// </summary>
        public void Init(Parameters parameters)
        {
            LocationId = parameters.LocationId;
            LocationName = parameters.LocationName.ToUpper();
            LocationType = parameters.LocationType;
            this.MvxMessenger.Publish(new LocationChangedMessage(LocationName, this));
        }

        /// <summary>
        /// A new command is built on each read. The link is read from SharedConfig when the command
        /// runs.
        /// </summary>
        public MvxCommand ClickedSupportLink
        {
            get
            {
                return new MvxCommand(() =>
                {
                    Alert.ShowBrowser(SharedConfig.Instance.WebPortalLink);
                });
            }
        }

        public string LocationName
        {
            get
            {
                return _locationName;
            }
            set
            {
                this.SetProperty(ref _locationName, value);
            }
        }

        public string LocationId
        {
            get { return _locationId; }
            set { SetProperty(ref _locationId, value); }
        }
        
        public TypeOfLocation LocationType
        {
            get { return _locationType; }
            set { SetProperty(ref _locationType, value); }
        }

        public string GenericMoreInfoText =>
            LocalStrings.GenericMoreInfoText;

        /// <summary>
        /// The value passed to Init. Only LocationName has to be non-null.
        /// </summary>
        public class Parameters
        {
            public string LocationId { get; set; }
            public string LocationName { get; set; }
            public TypeOfLocation LocationType { get; set; }
        }
    }
}
