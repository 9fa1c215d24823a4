/*
 * Drives the comfort-system settings screen for one location. Init copies the location details
 * passed in by navigation. RequestAddressInfo and RequestAlertSettings then use LocationId to
 * fetch the gateway MAC and the four alert delays through the settings facade. The alert delay
 * fields carry sentinel values as well as minutes, and the commands read them to choose between
 * opening a duration picker and showing an "unavailable" alert. Visibility flags combine the
 * loaded state with the shared location settings. Each navigation also sends an analytics event
 * tagged with this view's name and the current language.
 */
using System.Threading.Tasks;
using System.Windows.Input;
using Honeywell.AppAnalyticsService;
using Honeywell.DataServices.Common.Facades.Models;
using MvvmCross.Core.ViewModels;
using Lantalia.App.Core.Helpers;
using Lantalia.App.Core.Resources.LocalStrings;
using static Lantalia.App.Core.Resources.TrackingParams;
using Lantalia.App.Core.Services;
using Lantalia.DataServices.Facades.Interfaces;
using Lantalia.DataServices.Facades.Models.Enums;
using Lantalia.DataServices.Facades.Models.RequestResponses.App;

namespace Lantalia.App.Core.ViewModels
{
    public class SettingsComfortViewModel : SettingsViewModelBase
    {
        /// <summary>
        /// Navigation parameter object whose values Init copies onto the matching properties of the
        /// view model.
        /// </summary>
        public class Parameters
        {
            public string LocationId { get; set; }
            public string LocationName { get; set; }
            public TypeOfBuilding LocationType { get; set; }
            public bool HasGateway { get; set; }
            public bool HasTempControlSystem { get; set; }

            public Parameters()
            {
            }
        }

        public enum OperatingMode
        {
            On,
            Off,
            HotWaterOnly
        }

        private readonly ISettingsFacade _settingsFacade;
        private readonly ILocationSettings _locationSettings;

        /// <summary>
        /// HasGateway and HasTempControlSystem together decide in Init whether alert settings can
        /// be offered at all.
        /// </summary>
        private bool _hasTempControlSystem;
        public bool HasTempControlSystem
        {
            get
            {
                return _hasTempControlSystem;
            }
            set
            {
                SetProperty(ref _hasTempControlSystem, value);
            }
        }

        /// <summary>
        /// The four alert fields below hold a delay in minutes, -1 when that alert is disabled on
        /// the server, or -20 when the settings are unavailable.
        /// </summary>
        private int _alertTimeEvoHomeCommunicationLost;
        public int AlertTimeEvoHomeCommunicationLost
        {
            get
            {
                return _alertTimeEvoHomeCommunicationLost;
            }
            set
            {
                SetProperty(ref _alertTimeEvoHomeCommunicationLost, value);
            }
        }

        private int _alertThermostatAlert;
        public int AlertTimeThermostatAlert
        {
            get
            {
                return _alertThermostatAlert;
            }
            set
            {
                SetProperty(ref _alertThermostatAlert, value);
            }
        }

        private int _alertTimeCommTaskFailure;
        public int AlertTimeCommTaskFailure
        {
            get
            {
                return _alertTimeCommTaskFailure;
            }
            set
            {
                SetProperty(ref _alertTimeCommTaskFailure, value);
            }
        }

        private int _alertTimeGatewayCommLost;
        public int AlertTimeGatewayCommLost
        {
            get
            {
                return _alertTimeGatewayCommLost;
            }
            set
            {
                SetProperty(ref _alertTimeGatewayCommLost, value);
            }
        }

        public SettingsComfortViewModel(IBaseIoCContainer baseIoCContainer, ISettingsFacade settingsFacade, ILocationSettings locationSettings, IRequestIdService requestIdService) : base(baseIoCContainer, requestIdService)
        {
            _settingsFacade = settingsFacade;
            _locationSettings = locationSettings;

            // Seeds every alert delay with -10, which stays until RequestAlertSettings,
            // HandleNoGateway or InternalErrorStatus replaces it. The value differs from -20, so
            // the duration commands still navigate even before any load.
            AlertTimeGatewayCommLost = -10;
            AlertTimeEvoHomeCommunicationLost = -10;
            AlertTimeCommTaskFailure = -10;
            AlertTimeThermostatAlert = -10;

            Title = LocalStrings.ToolbarComfortLabel.ToUpper();
        }

        /// <summary>
        /// Expects to receive the Parameters object when the screen is shown. It must run before
        /// either Request method, because both send LocationId to the server.
        /// </summary>
        public async void Init(Parameters parameters)
        {
            this.LocationId = parameters.LocationId;
            this.LocationName = parameters.LocationName;
            this.LocationType = parameters.LocationType;
            this.HasGateway = parameters.HasGateway;
            this.HasTempControlSystem = parameters.HasTempControlSystem;

            // A location with a temperature control system but no gateway cannot serve alert
            // settings. The user is told at once, and the alert values are marked -20 so the
            // commands refuse to open the pickers.
            if (this.HasTempControlSystem && !this.HasGateway)
            {
                await HandleNoGateway();
            }
        }

        /// <summary>
        /// Loads the gateway MAC for the current location. PreApiCall and PostApiCall bracket the
        /// request on both paths. ShouldShowMac ends up true on success and false on failure.
        /// </summary>
        public async Task RequestAddressInfo()
        {
            this.PreApiCall();

            // Sends the in-memory access token together with the stored refresh token, so the
            // response may carry renewed tokens.
            var request = new LocationInfoRequest()
            {
                AccessToken = CoreConfigSettings.AccessTokenInMemory,
                RefreshToken = LocalDataStore.GetCurrentRefreshToken(),
                LocationId = this.LocationId
            };
            var response = await _settingsFacade.GetLocationInformation(request);

            if (response.Status == ResponseStatus.Success)
            {
                // An empty or null MAC from the server is replaced by the localized "unavailable"
                // text rather than shown blank. Until this runs, GatewayMac holds the loading
                // message.
                this.GatewayMac = !string.IsNullOrEmpty(response.Content.GatewayMac) ? response.Content.GatewayMac : LocalStrings.LostCommunicationNotificationUnavailable;
                this.UpdateOAuthTokensIfRequired(response);

                this.PostApiCall();
                // The progress indicator is dismissed with a success state only on this path. On
                // failure it is left to FailedAPICall and PostApiCall.
                Hud.Dismiss(null, Jallavik.Plugins.Hud.DismissType.Success);
                this.ShouldShowMac = true;
            }
            else
            {
                // Only the first error in the response is logged and passed on for handling.
                var error = response.ErrorResponse[0];
                LoggerHelper.Warning($"{error.Code}");
                await this.FailedAPICall(error, response.MelralixStatus, response.Status);
                this.PostApiCall();

                this.ShouldShowMac = false;
            }
        }

        /// <summary>
        /// Fetches the notification settings for this location and user, and fills the four alert
        /// delay fields from them.
        /// </summary>
        public async Task RequestAlertSettings()
        {
            this.PreApiCall();

            var request = new SystemNotificationRequest()
            {
                AccessToken = CoreConfigSettings.AccessTokenInMemory,
                RefreshToken = LocalDataStore.GetCurrentRefreshToken(),
                LocationId = this.LocationId,
                UserId = CoreConfigSettings.UserId
            };
            var response = await _settingsFacade.GetSystemNotificationSettings(request);

            if (response.Status == ResponseStatus.Success)
            {
                // Each enabled flag picks between the server's minute count and -1. For example, a
                // gateway alert enabled at 30 minutes gives 30, while a disabled one gives -1
                // whatever minutes the server reports.
                this.AlertTimeGatewayCommLost = response.Content.IsGatewayCommunicationLostEnabled ? response.Content.GatewayCommunicationLostMinutes : -1;
                this.AlertTimeEvoHomeCommunicationLost = response.Content.IsEvoHomeCommunicationLostEnabled ? response.Content.EvoHomeCommunicationLostMinutes : -1;
                this.AlertTimeCommTaskFailure = response.Content.IsCommTaskFailureEnabled ? response.Content.CommTaskFailureMinutes : -1;
                this.AlertTimeThermostatAlert = response.Content.IsThermostatAlertEnabled ? response.Content.ThermostatAlertMinutes : -1;

                // The alert and zone-order sections become visible only after a successful load.
                this.ShouldShowFullSettings = true;
                this.UpdateOAuthTokensIfRequired(response);

                this.PostApiCall();
            }
            else
            {
                var error = response.ErrorResponse[0];
                LoggerHelper.Warning($"{error.Code}");
                await FailedAPICall(error, response.MelralixStatus, response.Status);
                this.PostApiCall();
            }
        }

        /// <summary>
        /// Puts the screen into the "alert settings unavailable" state after telling the user. The
        /// -20 values make every duration command show the same alert instead of navigating, and
        /// hiding full settings hides the alert and zone-order sections.
        /// </summary>
        public async Task HandleNoGateway()
        {
            await AlertService.ShowAsync(LocalStrings.LocationSettingsUnavailableErrorMessageTitle, LocalStrings.LocationSettingsAlertSettingsUnavailableErrorMessage, LocalStrings.GenericOK);

            this.AlertTimeGatewayCommLost = -20;
            this.AlertTimeEvoHomeCommunicationLost = -20;
            this.AlertTimeCommTaskFailure = -20;
            this.AlertTimeThermostatAlert = -20;
            this.ShouldShowFullSettings = false;
        }

        private int _descNotifyConnectionLostAfter;
        public int DescNotifyConnectionLostAfter
        {
            get
            {
                return _descNotifyConnectionLostAfter;
            }
            set
            {
                SetProperty(ref _descNotifyConnectionLostAfter, value);
            }
        }

        private int _descNotifySendFailsAfter;
        public int DescNotifySendFailsAfter
        {
            get
            {
                return _descNotifySendFailsAfter;
            }
            set
            {
                SetProperty(ref _descNotifySendFailsAfter, value);
            }
        }

        private string _locationId;
        public string LocationId
        {
            get
            {
                return _locationId;
            }
            set
            {
                SetProperty(ref _locationId, value);
            }
        }

        private string _locationName;
        public string LocationName
        {
            get
            {
                return _locationName;
            }
            set
            {
                SetProperty(ref _locationName, value);
            }
        }

        private TypeOfBuilding _locationType;
        public TypeOfBuilding LocationType
        {
            get
            {
                return _locationType;
            }
            set
            {
                SetProperty(ref _locationType, value);
            }
        }
        private bool _hasGateway;
        public bool HasGateway
        {
            get
            {
                return _hasGateway;
            }
            set
            {
                SetProperty(ref _hasGateway, value);
            }
        }

        /// <summary>
        /// Starts as the loading message and keeps it until RequestAddressInfo replaces it.
        /// </summary>
        private string _gatewayMac = LocalStrings.GenericLoadingMessage;
        public string GatewayMac
        {
            get
            {
                return _gatewayMac;
            }
            set
            {
                SetProperty(ref _gatewayMac, value);
            }
        }

        private string _locationMacCRCHeader = LocalStrings.LocationInformationGatewayHeader;
        public string LocationMacCRCHeader
        {
            get
            {
                return _locationMacCRCHeader;
            }
            set
            {
                SetProperty(ref _locationMacCRCHeader, value);
            }
        }

        private string _status = LocalStrings.GenericOn;
        public string Status
        {
            get
            {
                return _status;
            }
            set
            {
                SetProperty(ref _status, value);
            }
        }

        /// <summary>
        /// The setter is written by hand instead of using SetProperty so that it also raises change
        /// notices for the two computed sections that depend on this flag. It raises them even when
        /// the value has not changed.
        /// </summary>
        private bool _shouldShowFullSettings;
        public bool ShouldShowFullSettings
        {
            get
            {
                return _shouldShowFullSettings;
            }
            set
            {
                _shouldShowFullSettings = value;

                RaisePropertyChanged(() => ShouldShowFullSettings);
                RaisePropertyChanged(() => ShowAlertSettingsSection);
                RaisePropertyChanged(() => ShowZoneOrderSettingsSection);
            }
        }

        /// <summary>
        /// Only the location owner sees the alert section, and only once full settings are shown.
        /// </summary>
        public bool ShowAlertSettingsSection
        {
            get
            {
                return this.ShouldShowFullSettings && _locationSettings.IsLocationOwner;
            }
        }

        /// <summary>
        /// The gateway-communication alert button is offered for five heating system types, evohome
        /// among them.
        /// </summary>
        public bool ShowLostCommWithGatewayButton => (_locationSettings.HeatingSystemType == HeatingSystemType.cm92CUK01 ||
             _locationSettings.HeatingSystemType == HeatingSystemType.cm921R16 ||
             _locationSettings.HeatingSystemType == HeatingSystemType.lyricT6R ||
             _locationSettings.HeatingSystemType == HeatingSystemType.round ||
             _locationSettings.HeatingSystemType == HeatingSystemType.evohome);

        /// <summary>
        /// The controller-communication alert applies to evohome systems only.
        /// </summary>
        public bool ShowLostCommWithControllerButton => (_locationSettings.HeatingSystemType == HeatingSystemType.evohome);

        /// <summary>
        /// Zone management appears only for locations shown as multiple views that have zones, and
        /// only after full settings are shown.
        /// </summary>
        public bool ShowZoneOrderSettingsSection => this.ShouldShowFullSettings && _locationSettings.LocationViewType == LocationViewType.Multiple && (_locationSettings.HasZones);

        /// <summary>
        /// Reordering needs at least two zones, while renaming (below) needs one zone and owner
        /// rights.
        /// </summary>
        public bool ShowZoneOrder => _locationSettings.ZoneCount > 1;

        public bool ShowZoneNames => _locationSettings.IsLocationOwner && _locationSettings.ZoneCount > 0;

        private bool _shouldShowMac;
        public bool ShouldShowMac
        {
            get
            {
                return _shouldShowMac;
            }
            set
            {
                SetProperty(ref _shouldShowMac, value);
            }
        }

        public string LocationInformationLabel => LocalStrings.LocationSettingsDetailsHeader;



        public string NotificationContactsLabel => LocalStrings.GenericContactsNotification;

        public string NotificationEmailHeaderLabel => LocalStrings.LocationSettingsNotificationsHeader;

        public string NotificationEmailGatewayCommsLostLabel => LocalStrings.LocationSettingsNotificationsCommunicationLostGatewayCell;

        public string NotificationEmailChangeFailedLabel => LocalStrings.LocationSettingsNotificationsChangeFailureCell;

        public string NotificationEmailEvoHomeCommunicationLostLabel => LocalStrings.LocationSettingsNotificationsCommunicationLostEvoHomeCell;

        public string NotificationThermostatFaultLabel => LocalStrings.LocationSettingsNotificationsThermostatFaultCell;

        public string ZoneManagementHeaderLabel => LocalStrings.LocationZoneOrderSectionHeader;

        public string ZoneManagementOrderLabel => LocalStrings.LocationZoneOrderHeader;

        public string ZoneManagementRenameLabel => LocalStrings.LocationZoneNamesHeader;



        private System.Collections.Generic.List<string> _emails = new System.Collections.Generic.List<string>();
        public System.Collections.Generic.List<string> Emails
        {
            get
            {
                return _emails;
            }
            set
            {
                SetProperty(ref _emails, value);
            }
        }

        private OperatingMode _mode;
        public OperatingMode Mode
        {
            get
            {
                return _mode;
            }
            set
            {
                SetProperty(ref _mode, value);
            }
        }

        /// <summary>
        /// Each read of these command properties builds a new command object, so a view that binds
        /// once keeps the instance it first received.
        /// </summary>
        public ICommand AlertRecipientsCommand => new MvxCommand(() =>
        {
            TrackComfortSystemSettingsViewEvent("Navigate To Notification Contacts");
            // The parameters are passed as an anonymous object whose property names must match
            // what the target view model reads.
            NavigationService.Navigate<SettingsAlertRecipientsViewModel>(new { locationId = _locationId });
        });

        public ICommand LocationInformationCommand => new MvxCommand(() =>
        {
            NavigationService.Navigate<SettingsLocationInfoViewModel>(new SettingsAddressBaseViewModel.Parameters() { Id = _locationId });
        });

        /// <summary>
        /// A timeout only informs the user. Unlike an internal error, it leaves the alert values
        /// and visible sections as they were.
        /// </summary>
        protected override async void TimeOutStatus()
        {
            await AlertService.ShowAsync(LocalStrings.GenericServerErrorMessageTitle, LocalStrings.GenericServiceTimeOutMessage, LocalStrings.GenericOK);
        }

        /// <summary>
        /// Hides the network indicator and logs the title and message arguments. The alert the user
        /// sees uses fixed localized strings, not these arguments. It then applies the same -20
        /// unavailable state as HandleNoGateway.
        /// </summary>
        protected override async void InternalErrorStatus(ResponseStatus status, string internalErrorTitle = "GenericWarning", string internalErrorMsg = "GenericServerErrorMessage")
        {
            NetworkActivityIndicatorManager.Instance.ShowiOSNetworkActivity(this, false);
            LoggerHelper.Warning(internalErrorTitle + ": " + internalErrorMsg);
            await AlertService.ShowAsync(LocalStrings.LocationSettingsUnavailableErrorMessageTitle, LocalStrings.LocationSettingsAlertSettingsUnavailableErrorMessage, LocalStrings.GenericOK);
            this.AlertTimeGatewayCommLost = -20;
            this.AlertTimeEvoHomeCommunicationLost = -20;
            this.AlertTimeCommTaskFailure = -20;
            this.AlertTimeThermostatAlert = -20;
            this.ShouldShowFullSettings = false;
        }

        /// <summary>
        /// Unknown failures are logged and broadcast as a ServerErrorMessage through the messenger,
        /// leaving any further handling to its subscribers.
        /// </summary>
        protected override void UnknownErrorStatus(ResponseStatus status)
        {
            LoggerHelper.Warning($"{status}");
            MvxMessenger.Publish<Messages.ServerErrorMessage>(new Messages.ServerErrorMessage(this));
        }

        public ICommand ShowZonesEditableCommand => new MvxCommand(() =>
        {
            ShowZoneListViewModel(true);
        });

        public ICommand ShowZonesRenameCommand => new MvxCommand(() =>
        {
            ShowZoneListViewModel(false);
        });

        /// <summary>
        /// A true value opens the zone list in sortable mode for reordering, and false opens it for
        /// renaming. The flag sets both the analytics event name and TableStateEditable.
        /// </summary>
        private void ShowZoneListViewModel(bool sortable)
        {
            TrackComfortSystemSettingsViewEvent(sortable ?
                "Navigate To Zone Order View" :
                "Navigate To Zone Name View"
            );

            NavigationService.Navigate<SettingsZoneListViewModel>(new
            {
                LocationName = _locationName,
                LocationId = _locationId,
                TableStateEditable = sortable
            });
        }

        /// <summary>
        /// The picker receives the current gateway delay, which may be -1 for disabled or the
        /// constructor's -10 if settings never loaded.
        /// </summary>
        private async Task SetGatewayCommLostDuration()
        {
            if (AlertTimeGatewayCommLost != -20)
            {
                TrackComfortSystemSettingsViewEvent("Navigate To Lost Communication With Gateway Or Thermostat");
                NavigationService.Navigate<SettingsSelectDurationViewModel>(new
                {
                    LocationId = this.LocationId,
                    Type = SettingsNotificationsRequestType.GatewayConnectionLostDelay,
                    CurrentDuration = AlertTimeGatewayCommLost
                });
            }
            else
            {
                await AlertService.ShowAsync(LocalStrings.LocationSettingsUnavailableErrorMessageTitle, LocalStrings.LocationSettingsAlertSettingsUnavailableErrorMessage, LocalStrings.GenericOK);
            }
        }

        public ICommand NotificationGatewayCommLostCommand => new MvxAsyncCommand(SetGatewayCommLostDuration);

        /// <summary>
        /// Opens the duration picker for the controller-communication delay, passing its current
        /// value, or shows the unavailable alert.
        /// </summary>
        private async Task SetEvoHomeCommunicationLostDuration()
        {
            if (AlertTimeGatewayCommLost != -20)
            {
                TrackComfortSystemSettingsViewEvent("Navigate To Lost Communication With Evohome Controller");

                NavigationService.Navigate<SettingsSelectDurationViewModel>(new
                {
                    LocationId = this.LocationId,
                    Type = SettingsNotificationsRequestType.EvoHomeCommunicationLostDelay,
                    CurrentDuration = AlertTimeEvoHomeCommunicationLost
                });
            }
            else
            {
                await AlertService.ShowAsync(LocalStrings.LocationSettingsUnavailableErrorMessageTitle, LocalStrings.LocationSettingsAlertSettingsUnavailableErrorMessage, LocalStrings.GenericOK);
            }
        }

        public ICommand NotificationEvoHomeCommunicationLostCommand => new MvxAsyncCommand(SetEvoHomeCommunicationLostDuration);

        /// <summary>
        /// Uses the minute-based picker and passes the current value as both the starting and the
        /// default value. This handler sends no analytics event.
        /// </summary>
        private async Task SetThermostatFaultDuration()
        {
            if (AlertTimeThermostatAlert != -20)
            {
                NavigationService.Navigate<SettingsSelectMinuteDurationViewModel>(new
                {
                    LocationId = this.LocationId,
                    Type = SettingsNotificationsRequestType.ThermostatFaultDelay,
                    CurrentDuration = AlertTimeThermostatAlert,
                    DefaultValue = AlertTimeThermostatAlert
                });
            }
            else
            {
                await AlertService.ShowAsync(LocalStrings.LocationSettingsUnavailableErrorMessageTitle, LocalStrings.LocationSettingsAlertSettingsUnavailableErrorMessage, LocalStrings.GenericOK);
            }
        }

        public ICommand NotificationThermostatFaultCommand => new MvxAsyncCommand(SetThermostatFaultDuration);

        /// <summary>
        /// Applies the same pattern to the failed-change delay: navigation is refused only while
        /// the value is -20.
        /// </summary>
        private async Task SetSendFailDuration()
        {
            if (AlertTimeCommTaskFailure != -20)
            {
                TrackComfortSystemSettingsViewEvent("Navigate To Failed System And Thermostat Change");

                NavigationService.Navigate<SettingsSelectMinuteDurationViewModel>(new
                {
                    LocationId = this.LocationId,
                    Type = SettingsNotificationsRequestType.FailedToSendSystemChangeDelay,
                    CurrentDuration = AlertTimeCommTaskFailure,
                    DefaultValue = AlertTimeCommTaskFailure
                });
            }
            else
            {
                await AlertService.ShowAsync(LocalStrings.LocationSettingsUnavailableErrorMessageTitle, LocalStrings.LocationSettingsAlertSettingsUnavailableErrorMessage, LocalStrings.GenericOK);
            }
        }

        public ICommand NotificationSendFailCommand => new MvxAsyncCommand(SetSendFailDuration);

        /// <summary>
        /// Records the back navigation before handing off to the base close.
        /// </summary>
        public void CloseView()
        {
            TrackComfortSystemSettingsViewEvent("Navigate Back");
            base.CloseView();
        }

        protected void TrackComfortSystemSettingsViewEvent(string eventName)
        {
            var eventParams = GetComfortSystemSettingsViewEventParameters();
            AppAnalyticsService.TrackEvent(eventName, eventParams);
        }

        /// <summary>
        /// Every event from this screen carries the same two parameters: a fixed view name and the
        /// current app language.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, string> GetComfortSystemSettingsViewEventParameters()
        {
            return new System.Collections.Generic.Dictionary<string, string>()
            {
                { "View", "Comfort System Settings View" },
                { "Language", Shared.Values.Language }
            };
        }
    }
}
