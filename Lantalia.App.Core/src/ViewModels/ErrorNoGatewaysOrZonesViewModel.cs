/*
 * Error screen for a location with no gateways or zones. Navigation passes the location's id, name
 * and type into Init, which stores them as bindable properties and resets the toolbar. The
 * add-gateway command raises an alert, and ShowSettings opens settings for this location. Settings
 * can also open in response to a DisplayLocationSettings message, once
 * CreateLocationSettingsSubscription has run.
 */
using System;
using Lantalia.App.Core.Enums;
using Lantalia.App.Core.Messages;
using Lantalia.DataServices.Facades.Models.Enums;
using MvvmCross.Plugins.Messenger;
using static Lantalia.App.Core.Messages.ViewUpdateMessages;
using MvvmCross.Platform.Platform;
using System.Diagnostics;
using Lantalia.App.Core.Services;
using Jallavik.Localisation;

namespace Lantalia.App.Core.ViewModels
{
	public class ErrorNoGatewaysOrZonesViewModel : LocationErrorBaseViewModel
	{
        private readonly IMvxMessenger _mvxMessenger;
        private readonly IAlert _alert;
        /// <summary>
        /// Public and null whenever no settings subscription is held.
        /// </summary>
        public MvxSubscriptionToken LocationSettingsToken;
		private string _caption;
		private string _locationId;
		private TypeOfLocation _locationType;

        /// <summary>
        /// Navigation parameters MvvmCross hands to Init.
        /// </summary>
        public class Parameters
		{
			public string LocationId { get; set; }
			public string LocationName { get; set; }
			public TypeOfLocation LocationType { get; set; }
		}

        public ErrorNoGatewaysOrZonesViewModel(IMvxMessenger mvxMessenger, IAlert alert)
        {
            _mvxMessenger = mvxMessenger;
            _alert = alert;
        }

        /// <summary>
        /// Upper-cases the name, so a null LocationName throws here. It also drops any settings
        /// subscription left from an earlier use before creating a fresh toolbar.
        /// </summary>
        public void Init(Parameters parameters)
        {
            LocationId = parameters.LocationId;
			LocationName = parameters.LocationName.ToUpper();
            LocationType = parameters.LocationType;
            RemoveLocationSettingsSubscription();
			this.ToolbarViewModel = new ToolbarViewModel();
		}

        /// <summary>
        /// A new command instance is built on every read; running it shows the alert with the
        /// OK/Cancel support-link popup type.
        /// </summary>
        public MyCommand ClickedAddGateway {
            get
            {
                return new MyCommand(() =>
                {
                    _alert.ShowAlert("GenericOpenInBrowserMessageTitle", "GenericOpenBrowserMessage", AlertPopupType.OKCancelSupportLink);
                });
            }
        }

        public void RemoveLocationSettingsSubscription() {
            // Unsubscribes only when a token is held and the messenger still reports subscriptions
            // for this message type; only then is the token nulled.
            if (LocationSettingsToken != null && _mvxMessenger.HasSubscriptionsFor<DisplayLocationSettings>()) {
                _mvxMessenger.Unsubscribe<DisplayLocationSettings>(LocationSettingsToken);
                LocationSettingsToken = null;
            }
        }

        public void CreateLocationSettingsSubscription() {
            // Every message received opens settings on the main thread.
            LocationSettingsToken = _mvxMessenger.SubscribeOnMainThread<DisplayLocationSettings>((DisplayLocationSettings message) => {
                ShowSettings();
            });
        }

        public void ShowSettings() {
            MvxTrace.Trace("ClickShowSettings");
            // Converts the location type to TypeOfBuilding by numeric cast, so the two enums'
            // values must line up. HasGateway is always sent as false.
            ShowViewModel<SettingsViewModel>(new SettingsViewModel.Parameters { LocationId = LocationId, LocationName = LocationName, LocationType = (TypeOfBuilding)LocationType, HasGateway = false });
        }

        public string Caption
        {
            get { return _caption; }
            set
            {
                // Captions longer than 22 characters are cut to 17, one trailing space is dropped,
                // and "..." is added, so the result is at most 20 characters. For example, 25
                // characters become 17 plus "..." for 20. A null value throws here.
                if (value.Length > 22) {
                    value = value.Substring(0, 17);
                    if (value.EndsWith(" ")) {
                        value = value.Substring(0, value.Length - 1);
                    }
                    value += "...";
                }

                _caption = value;
                RaisePropertyChanged(() => Caption);

            }
        }

        public string LocationId
        {
            get { return _locationId; }
            set
            {
                _locationId = value;
                RaisePropertyChanged(() => LocationId);
            }
        }

        public TypeOfLocation LocationType
        {
            get { return _locationType; }
            set
            {
                _locationType = value;
                RaisePropertyChanged(() => LocationType);
            }
        }
	}
}
