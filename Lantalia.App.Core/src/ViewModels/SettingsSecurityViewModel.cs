/*
 * Backs the security settings screen for a location: labels, navigation commands, and two flags
 * computed on entry. Init records the location id and decides from the location's systems and
 * heating type whether to show the smart connection section. It also asks the security service
 * whether a partial arm mode exists and saves that into the location settings, and it may open the
 * smart connection screen at once. The camera order, PIN change and smart connection commands
 * first require a valid security session through GetSecurityLoggedIn, while the contacts and
 * equipment commands only show a browser-feature notice. Every command logs an analytics event
 * tagged with this view.
 */
using Honeywell.DataServices.Common.Facades.Models;
using MvvmCross.Core.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Lantalia.App.Core.Services;
using Lantalia.App.Core.ViewModels.SmartHome;
using Lantalia.DataServices.Facades.Interfaces;
using Lantalia.DataServices.Facades.Models.Enums;
using Lantalia.DataServices.Facades.Models.RequestResponses.App;
using Xamarin.Essentials;
using LocalStrings = Lantalia.App.Core.Resources.LocalStrings;
using TrackingParams = Lantalia.App.Core.Resources.TrackingParams;

namespace Lantalia.App.Core.ViewModels
{
    public class SettingsSecurityViewModel : SettingsViewModelBase
    {
        #region Fields

        private readonly ISecuritySystemStatusFacade _securitySystemStatusFacade;

        /// <summary>
        /// _showSmartConnections holds a pending request to open smart connections, which
        /// ViewDidAppearIos uses up once.
        /// </summary>
        private bool _showSmartConnections, _hasPartialArmMode;
        private bool _shouldShowSmartConnectionSection;
        private string _locationId;

        #endregion

        #region Constructors

        public SettingsSecurityViewModel
        (
            IBaseIoCContainer baseIoCContainer,
            ISecuritySystemStatusFacade securitySystemStatusFacade,
            IRequestIdService requestIdService
        ) : base(baseIoCContainer, requestIdService)
        {
            _securitySystemStatusFacade = securitySystemStatusFacade;
            Title = LocalStrings.LocalStrings.ToolbarSecurityLabel.ToUpper();
        }

        /// <summary>
        /// Declared async void, so it returns to the caller before the services call completes, and
        /// HasPartialArmMode is set only afterwards.
        /// </summary>
        public virtual async void Init(Parameters parameters)
        {
            LocationId = parameters.locationId;

            // The section is shown only when the location has both a temperature control system
            // and a security system and its heating type is StandardWiFi or OEM; otherwise the
            // flag keeps its default of false.
            if (LocationSettings.HasTempControlSystem && LocationSettings.HasSecuritySystem)
            {
                if (LocationSettings.HeatingSystemType == HeatingSystemType.StandardWiFi ||
                    LocationSettings.HeatingSystemType == HeatingSystemType.OEM)
                        ShouldShowSmartConnectionSection = true;
            }

            // Sends the stored security access token of the current location with the services
            // request.
            var securityCredentials = LocalDataStore.GetStoredLocationSecurityCredentials(LocationSettings.CurrentLocationID);
            var response = await _securitySystemStatusFacade.GetServices(securityCredentials["securityaccesstoken"], true);
            // On a non-success response HasPartialArmMode is not assigned, so the location
            // settings keep their earlier values.
            if (response.Status == ResponseStatus.Success)
            {
                // Compares each service name whole and ignores case, so "Partial" or "PARTIAL"
                // sets the flag, but "partial-arm" does not.
                if (response.Content.Service.Contains("partial", StringComparer.OrdinalIgnoreCase))
                    HasPartialArmMode = true;
                else
                    HasPartialArmMode = false;
            }

            // On Android the smart connection screen opens immediately; elsewhere the request
            // waits until ViewDidAppearIos reports that the view has appeared.
            if (parameters.ShowSmartConnections && DeviceInfo.Platform == DevicePlatform.Android)
                NavigationService.Navigate<SmartConnectionViewModel>();
            else
                _showSmartConnections = parameters.ShowSmartConnections;
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// The setter also writes the value into LocationSettings and marks it as set, so it
        /// outlives this screen; it raises no change notification.
        /// </summary>
        public bool HasPartialArmMode
        {
            get { return _hasPartialArmMode; }
            set
            {
                _hasPartialArmMode = value;
                LocationSettings.HasPartialArmMode = value;
                LocationSettings.HasPartialArmModeBeenSet = true;
            }
        }

        public bool ShouldShowSmartConnectionSection
        {
            get { return _shouldShowSmartConnectionSection; }
            set { SetProperty(ref _shouldShowSmartConnectionSection, value); }
        }

        public string LocationId
        {
            get { return _locationId; }
            set { SetProperty(ref _locationId, value); }
        }

        /// <summary>
        /// Write-only. Setting it to true while a request is pending clears the flag first, so the
        /// screen opens only once.
        /// </summary>
        public bool ViewDidAppearIos
        {
            set
            {
                if (value && _showSmartConnections)
                {
                    _showSmartConnections = false;
                    NavigationService.Navigate<SmartConnectionViewModel>();
                }
            }
        }

        #endregion

        #region Section/Label Headings

        public string SecuritySettingsHeaderLabel => LocalStrings.LocalStrings.SecuritySettingsSectionHeader;

        public string SecuritySettingsPinHeaderLabel => LocalStrings.LocalStrings.SecuritySettingsPinHeaderLabel;

        public string SecuritySettingsContactsHeaderLabel => LocalStrings.LocalStrings.SecuritySettingsContactsHeaderLabel;

        public string SecuritySettingsSystemManagementHeaderLabel => LocalStrings.LocalStrings.SecuritySettingsSystemManagementHeaderLabel;

        public string SecuritySettingsChangePinLabel => LocalStrings.LocalStrings.SecuritySettingsChangePin;

        public string SecuritySettingsChangeCameraOrderLabel => LocalStrings.LocalStrings.SecuritySettingsChangeCameraOrder;

        public string SecuritySettingsAlertContactsLabel => LocalStrings.LocalStrings.SecuritySettingsAlertContacts;

        public string SecuritySettingsSystemManagementLabel => LocalStrings.LocalStrings.SecuritySettingsSystemManagement;

        public string SecuritySettingsViewEquipmentLabel => LocalStrings.LocalStrings.SecuritySettingsViewEquipment;

        public string SecuritySettingsSmartConnectionLabel => LocalStrings.LocalStrings.SmartConnectionTitle;

        /// <summary>
        /// Read from the location settings on every access.
        /// </summary>
        public bool HasSecuritySystem => LocationSettings.HasSecuritySystem;

        #endregion

        #region Commands

        public ICommand ShowSecurityAlertContactsCommand => new MvxCommand(() =>
        {
            TrackSecuritySettingsViewEvent("Select View Contacts");
            Services.Alert.ShowBrowserFeature(LocalStrings.LocalStrings.SecuritySettingsContactsNotAvailable);
        });

        /// <summary>
        /// Navigates only when the session is valid, and passes the location id with an editable
        /// table to the camera order screen.
        /// </summary>
        public ICommand ShowSecurityChangeCameraOrderCommand => new MvxAsyncCommand(async () =>
        {
            TrackSecuritySettingsViewEvent("Select Camera Order");
            if(await GetSecurityLoggedIn())
                NavigationService.Navigate<SettingsSecurityCameraOrderListViewModel>(new SettingsSecurityCameraOrderListViewModel.Parameters()
                {
                    LocationId = _locationId,
                    TableStateEditable = true
                });
        });

        /// <summary>
        /// The PIN change screen opens only after the session check passes; otherwise the
        /// login-required alert is shown.
        /// </summary>
        public ICommand ShowSecurityChangePinCommand => new MvxAsyncCommand(async () =>
        {
            TrackSecuritySettingsViewEvent("Select Change Pin");
            if(await GetSecurityLoggedIn())
                NavigationService.Navigate<SettingsChangePinViewModel>();
        });

        public ICommand ShowSecurityViewEquipmentCommand => new MvxCommand(() =>
        {
            TrackSecuritySettingsViewEvent("Select View Equipment");
            Services.Alert.ShowBrowserFeature(LocalStrings.LocalStrings.SecuritySettingsEquipmentFeatureNotAvailable);
        });

        public ICommand ShowSmartConnectionViewCommand => new MvxAsyncCommand(async () =>
        {
            TrackSecuritySettingsViewEvent("Select Connected Rules");
            if(await GetSecurityLoggedIn())
                NavigationService.Navigate<SmartConnectionViewModel>();
        });
        #endregion

        #region Methods

        public void CloseView()
        {
            TrackSecuritySettingsViewEvent("Navigate Back");
            base.CloseView();
        }
        #endregion

        /// <summary>
        /// Checks the session for LocationId. When it is not valid, the method shows a
        /// login-required alert and waits for it to close before returning false.
        /// </summary>
        private async Task<bool> GetSecurityLoggedIn()
        {
            var isLocationSessionActive = SecuritySessionManagerService.Instance.IsSessionValid(LocationId);
            if (!isLocationSessionActive)
            {
                await AlertService.ShowAsync(
                    LocalStrings.LocalStrings.SecuritySettingsAlertLoggedInRequiredErrorMessageTitle,
                    LocalStrings.LocalStrings.SecuritySettingsAlertLoggedInRequiredErrorMessage,
                    LocalStrings.LocalStrings.GenericOK);

            }
            return isLocationSessionActive;
        }

        #region Analytics

        /// <summary>
        /// Every event carries this view's name and the language that is current when the event
        /// fires.
        /// </summary>
        private void TrackSecuritySettingsViewEvent(string eventName)
        {
            var parameters = GetSecuritySettingsViewEventParameters();
            AppAnalyticsService.TrackEvent(eventName, parameters);
        }

        private Dictionary<string, string> GetSecuritySettingsViewEventParameters()
        {
            return new Dictionary<string, string>
            {
                { "View", "Security Settings View" },
                { "Language", TrackingParams.Shared.Values.Language },
            };
        }

        #endregion

        /// <summary>
        /// Init copies locationId into LocationId, and ShowSmartConnections asks for the smart
        /// connection screen to open on entry.
        /// </summary>
        public class Parameters
        {
            public string locationId { get; set; }
            public bool ShowSmartConnections { get; set; }
        }
    }
}
