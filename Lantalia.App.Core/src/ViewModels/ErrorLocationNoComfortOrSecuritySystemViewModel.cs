/*
 * Backs the error screen for a location with neither a comfort nor a security system. Init copies
 * the location from Parameters and drops any existing settings subscription.
 * CreateLocationSettingsSubscription listens for DisplayLocationSettings and opens
 * SettingsViewModel for this location. The token stored in LocationSettingsToken is what
 * RemoveLocationSettingsSubscription later uses to unsubscribe. Caption trims long text to at most
 * 20 characters, and the marketing command opens the configured link.
 */
using ExternalConfigurations;
using MvvmCross.Core.ViewModels;
using MvvmCross.Plugins.Messenger;
using static Lantalia.App.Core.Messages.ViewUpdateMessages;
using Lantalia.App.Core.Resources.LocalStrings;
using Lantalia.App.Core.Services;
using Lantalia.DataServices.Facades.Models.Enums;

namespace Lantalia.App.Core.ViewModels
{
    public class ErrorLocationNoComfortOrSecuritySystemViewModel : LocationErrorBaseViewModel
    {  
        /// <summary>
        /// With the MvvmCross messenger, a subscription lasts only as long as its token is
        /// referenced, so this property keeps it alive.
        /// </summary>
        public MvxSubscriptionToken LocationSettingsToken { get; set; }

        public ErrorLocationNoComfortOrSecuritySystemViewModel(IBaseIoCContainer baseServiceContainer) : base(baseServiceContainer)
        {
        }
        
        /// <summary>
        /// LocationName must not be null because it is upper-cased. The subscription is removed
        /// after the fields are set.
        /// </summary>
        public void Init(Parameters parameters)
        {
            LocationId = parameters.LocationId;
            LocationName = parameters.LocationName.ToUpper();
            LocationType = parameters.LocationType;
            
            RemoveLocationSettingsSubscription();
        }
        
        public void RemoveLocationSettingsSubscription()
        {
            // Unsubscribes only when a token is held and the messenger still has subscriptions for
            // DisplayLocationSettings. In every other case the token is left unchanged.
            if (LocationSettingsToken != null && this.MvxMessenger.HasSubscriptionsFor<DisplayLocationSettings>())
            {
                this.MvxMessenger.Unsubscribe<DisplayLocationSettings>(LocationSettingsToken);
                LocationSettingsToken = null;
            }
        }
        
        public void CreateLocationSettingsSubscription()
        {
            // The handler runs on the main thread. A second call replaces the stored token with
            // the new one.
            LocationSettingsToken = this.MvxMessenger.SubscribeOnMainThread<DisplayLocationSettings>(message =>
            {
                this.ShowSettings();
            });
        }
        
        public void ShowSettings()
        {
            // The location type is cast by numeric value from TypeOfLocation to TypeOfBuilding.
            // HasGateway is always false here.
            this.NavigationService.Navigate<SettingsViewModel>(new SettingsViewModel.Parameters
            {
                LocationId = LocationId,
                LocationName = LocationName,
                LocationType = (TypeOfBuilding)LocationType,
                HasGateway = false
            });
        }
        
        public MvxCommand ClickedMarketingtLink
        {
            get
            {
                return new MvxCommand(() =>
                {
                    Alert.ShowBrowser(SharedConfig.Instance.MarketingLink);
                });
            }
        }

        private string _caption;
        public string Caption
        {
            get
            {
                return _caption;
            }
            set
            {
                // Text longer than 22 characters is cut to 17 characters, without one trailing
                // space, plus "...", which gives at most 20 characters. For example, a
                // 30-character caption becomes 17 + 3 = 20 characters, and if the 17th character
                // is a space the result is 19. Text of exactly 22 characters is kept whole, and
                // null fails on Length.
                if (value.Length > 22)
                {
                    value = value.Substring(0, 17);
                    if (value.EndsWith(" "))
                    {
                        value = value.Substring(0, value.Length - 1);
                    }
                    value += "...";
                }
                _caption = value;
                RaisePropertyChanged(() => Caption);
            }
        }

        private string _locationId;
        public string LocationId
        {
            get { return _locationId; }
            set { SetProperty(ref _locationId, value); }
        }
        
        private TypeOfLocation _locationType;
        public TypeOfLocation LocationType
        {
            get { return _locationType; }
            set { SetProperty(ref _locationType, value); }
        }
        
        public string ErrorHeaderHeatingNoSystemBound =>
            LocalStrings.ErrorHeaderHeatingNoSystemBound;

        public string ErrorMessageHeatingNoSystemBound =>
            LocalStrings.ErrorMessageHeatingNoSystemBound;

        public string ErrorMessageHeatingPurchase =>
            LocalStrings.ErrorMessageHeatingPurchase;
        
        /// <summary>
        /// The value passed to Init. LocationName is required, and LocationType is stored as given.
        /// </summary>
        public class Parameters
        {
            public string LocationId { get; set; }
            public string LocationName { get; set; }
            public TypeOfLocation LocationType { get; set; }
        }
    }
}
