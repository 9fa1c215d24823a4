/*
 * Holds the state and navigation for one location's settings screen. Init copies the navigation
 * parameters, then either marks the alert settings unavailable when there is no gateway or fetches
 * all four alert delays through the settings facade. The four alert-time properties share one set
 * of codes (minutes from the server, -1 disabled, -10 not loaded, -20 unavailable), and each
 * duration command reads them to choose between opening a picker and showing the unavailable
 * alert. Loaded values reach the views through property-change notifications and a
 * ReloadAlertSettingsMessage. The timeout, internal-error and unknown-error overrides decide what
 * the user sees when a request fails.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmCross.Core.ViewModels;
using Jallavik.Localisation;
using Lantalia.App.Core.Enums;
using Lantalia.App.Core.Messages;
using Lantalia.App.Core.Services;
using Lantalia.DataServices.Facades.Interfaces;
using Lantalia.DataServices.Facades.Models;
using Lantalia.DataServices.Facades.Models.Enums;
using Lantalia.DataServices.Facades.Models.RequestResponses.App;

namespace Lantalia.App.Core.ViewModels
{
    /// <summary>
    /// Location settings screen. Loads the alert delays for the location and opens the detail,
    /// recipient, comfort-alert, zone and duration screens.
    /// </summary>
    public class SettingsViewModel : SettingsViewModelBase
    {
        // enum

        public enum OperatingMode
        {
            On,
            Off,
            HotWaterOnly
        }

        // parameters

        public class Parameters
        {
            /// <summary>
            /// Init copies the id, name, building type and gateway flag from this object into the
            /// view model's own properties.
            /// </summary>
            public string LocationId { get; set; }
            public string LocationName { get; set; }
            public TypeOfBuilding LocationType { get; set; }
            /// <summary>
            /// Decides in Init whether the alert settings are requested at all or go straight to
            /// the unavailable state.
            /// </summary>
            public bool HasGateway { get; set; }
            public string LocationCountry { get; set; }
            public bool HasTempControlSystem { get; set; }
            public bool HasSecuritySystem { get; set; }
        }

        // variables

        private readonly IAnalyticsService _analyticsService;
        private readonly ISettingsFacade _settingsFacade;
        
        /// <summary>
        /// Backing fields for the four alert-time properties. Values of 0 or more are minutes from
        /// the server, and negative values are the codes set by the constructor and the failure
        /// paths.
        /// </summary>
        private int _alertTimeEvoHomeCommunicationLost;
        private int _alertThermostatAlert;
        private int _alertTimeCommTaskFailure;
        private int _alertTimeGatewayCommLost;
        private int _descNotifyConnectionLostAfter;
        private int _descNotifySendFailsAfter;
        private string _locationId;
        private string _locationName;
        private TypeOfBuilding _locationType;
        private bool _hasGateway;
        private OperatingMode _mode;
        private string _alertCommFailedTime;
        /// <summary>
        /// The field initializer runs when the instance is created, so the text comes from the
        /// language active at that moment.
        /// </summary>
        private string _status = "GenericOn".Local();
        /// <summary>
        /// Starts as an empty list, so a binding finds a list before any caller assigns Emails.
        /// </summary>
        private List<string> _emails = new List<string>();


        // constructor

        public SettingsViewModel(ISettingsFacade settingsFacade, IAnalyticsService analyticsService)
            : base(analyticsService)
        {
            _analyticsService = analyticsService;
            _settingsFacade = settingsFacade;
            
            // -10 marks a value that has not been loaded yet. After loading, -1 means disabled and
            // -20 means the settings could not be loaded.
            AlertTimeGatewayCommLost = -10;
            AlertTimeEvoHomeCommunicationLost = -10;
            AlertTimeCommTaskFailure = -10;
            AlertTimeThermostatAlert = -10;

            // ToUpper() without arguments follows the current culture's casing rules.
            Title = "LocationSettingsMainHeader".Local().ToUpper();
        }

        // properties

        public int AlertTimeEvoHomeCommunicationLost
        {
            // The setter raises PropertyChanged on every assignment, even when the value is
            // unchanged. That is how the constructor's -10, a repeated -20 and each fresh load all
            // notify bound views.
            get { return _alertTimeEvoHomeCommunicationLost; }
            set
            {
                _alertTimeEvoHomeCommunicationLost = value;
                RaisePropertyChanged(() => AlertTimeEvoHomeCommunicationLost);
            }
        }

        /// <summary>
        /// Passed as both CurrentDuration and setCurrentDuration to the minute-based picker. On
        /// Android that picker's Init turns 60, 120, 180 and 240 into 1 to 4, so 120 arrives there
        /// as entry 2.
        /// </summary>
        public int AlertTimeThermostatAlert
        {
            get { return _alertThermostatAlert; }
            set
            {
                _alertThermostatAlert = value;
                RaisePropertyChanged(() => AlertTimeThermostatAlert);
            }
        }

        public int AlertTimeCommTaskFailure
        {
            get { return _alertTimeCommTaskFailure; }
            set
            {
                _alertTimeCommTaskFailure = value;
                RaisePropertyChanged(() => AlertTimeCommTaskFailure);
            }
        }

        /// <summary>
        /// Besides its own picker, this value also decides whether the EvoHome communication-lost
        /// picker may open.
        /// </summary>
        public int AlertTimeGatewayCommLost
        {
            get { return _alertTimeGatewayCommLost; }
            set
            {
                _alertTimeGatewayCommLost = value;
                RaisePropertyChanged(() => AlertTimeGatewayCommLost);
            }
        }

        /// <summary>
        /// Fetches all four alert settings. A disabled alert is stored as -1 instead of its
        /// minutes, so the view can tell off apart from a delay.
        /// </summary>
        private async Task RequestAlertSettings()
        {
            // Paired with the PostApiCall that ends both the success branch and the failure branch
            // below.
            PreApiCall(false);

            // The access token comes from memory and the refresh token from the local store. On
            // success the whole result goes to UpdateOAuthTokensIfRequired.
            var result = await _settingsFacade.GetSystemNotificationSettings(new SystemNotificationRequest
            {
                AccessToken = CoreConfigSettings.AccessTokenInMemory,
                LocationId = LocationId,
                RefreshToken = LocalDataStore.GetCurrentRefreshToken(),
                UserId = CoreConfigSettings.UserId
            });

            // Every status other than Success takes the failure branch.
            if (result.Status == ResponseStatus.Success)
            {
                // An enabled alert shows its minutes, for example 30. A disabled one becomes -1
                // whatever minutes the server sent.
                AlertTimeGatewayCommLost = result.Content.IsGatewayCommunicationLostEnabled
                    ? result.Content.GatewayCommunicationLostMinutes
                    : -1;
                AlertTimeEvoHomeCommunicationLost = result.Content.IsEvoHomeCommunicationLostEnabled
                    ? result.Content.EvoHomeCommunicationLostMinutes
                    : -1;
                AlertTimeCommTaskFailure = result.Content.IsCommTaskFailureEnabled
                    ? result.Content.CommTaskFailureMinutes
                    : -1;
                AlertTimeThermostatAlert = result.Content.IsThermostatAlertEnabled
                    ? result.Content.ThermostatAlertMinutes
                    : -1;

                // The message carries true so views reload with the fresh values. The error paths
                // send false.
                MvxMessenger.Publish(new ReloadAlertSettingsMessage(this, true));

                // The properties are assigned and the reload message is published before the
                // tokens are updated and PostApiCall runs.
                UpdateOAuthTokensIfRequired(result);
                PostApiCall();
            }
            else
            {
                // Only the first error code is reported. This assumes ErrorResponse holds at least
                // one entry whenever the status is not Success.
                MvxMessenger.Publish(new AnalyticsTrackEventMessage(this, "API Request", "Error:", result.ErrorResponse[0].Code.ToString()));
                // Awaited, so PostApiCall runs only after the failure handling has finished.
                await FailedAPICall(result.ErrorResponse[0].Code, result.Status, false);
                PostApiCall();
            }
        }

        /// <summary>
        /// Timeouts only show an alert. The alert times keep their previous values, which may still
        /// be -10.
        /// </summary>
        protected override void TimeOutStatus()
        {
            // Unlike InternalErrorStatus, no ReloadAlertSettingsMessage is published and no
            // analytics event is sent here.
            Alert.ShowAlert("GenericServerErrorMessageTitle", "GenericServiceTimeOutMessage", AlertPopupType.OK);
        }

        /// <summary>
        /// Sets every alert time to -20 so that the duration commands refuse to open the picker and
        /// show the unavailable alert instead.
        /// </summary>
        protected override void InternalErrorStatus(ResponseStatus status, string internalErrorTitle = "GenericWarning", string internalErrorMsg = "GenericServerErrorMessage")
        {
            // The failure status is reported to analytics before the alert is shown.
            _analyticsService.AnalyticsFailureMessage(this, status);

            Alert.ShowAlert("LocationSettingsUnavailableErrorMessageTitle", "LocationSettingsAlertSettingsUnavailableErrorMessage", AlertPopupType.OK);
            AlertTimeGatewayCommLost = -20;
            AlertTimeEvoHomeCommunicationLost = -20;
            AlertTimeCommTaskFailure = -20;
            AlertTimeThermostatAlert = -20;

            MvxMessenger.Publish(new ReloadAlertSettingsMessage(this, false));
        }

        protected override void UnknownErrorStatus(ResponseStatus status)
        {
            // status.ToString() sends the enum member's name. The alert times are not touched, so
            // the pickers can still open with the values they held before.
            MvxMessenger.Publish(new AnalyticsTrackEventMessage(this, "API Request", "Error:", status.ToString()));
            MvxMessenger.Publish(new ServerErrorMessage(this));
        }

        /// <summary>
        /// Opens the security settings, which go on to the smart connections.
        /// </summary>
        public void SmartConnectionNavigation(string locationId)
        {
            ShowViewModel<SettingsSecurityViewModel>(new SettingsSecurityViewModel.Parameters { locationId = locationId, ShowSmartConnections = true });
        }

        /// <summary>
        /// Without a gateway no alert settings are requested. The same -20 unavailable state is
        /// applied as for an internal error.
        /// </summary>
        public void HandleNoGateway()
        {
            // Matches InternalErrorStatus except for the analytics report, since there is no
            // response status to report here.
            Alert.ShowAlert("LocationSettingsUnavailableErrorMessageTitle", "LocationSettingsAlertSettingsUnavailableErrorMessage", AlertPopupType.OK);
            AlertTimeGatewayCommLost = -20;
            AlertTimeEvoHomeCommunicationLost = -20;
            AlertTimeCommTaskFailure = -20;
            AlertTimeThermostatAlert = -20;

            MvxMessenger.Publish(new ReloadAlertSettingsMessage(this, false));
        }

        public int DescNotifyConnectionLostAfter
        {
            get { return _descNotifyConnectionLostAfter; }
            set
            {
                _descNotifyConnectionLostAfter = value;
                RaisePropertyChanged(() => DescNotifyConnectionLostAfter);
            }
        }

        public int DescNotifySendFailsAfter
        {
            get { return _descNotifySendFailsAfter; }
            set
            {
                _descNotifySendFailsAfter = value;
                RaisePropertyChanged(() => DescNotifySendFailsAfter);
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

        public string LocationName
        {
            get { return _locationName; }
            set
            {
                _locationName = value;
                RaisePropertyChanged(() => LocationName);
            }
        }

        public TypeOfBuilding LocationType
        {
            get { return _locationType; }
            set
            {
                _locationType = value;
                RaisePropertyChanged(() => LocationType);
            }
        }

        public bool HasGateway
        {
            get { return _hasGateway; }
            set
            {
                _hasGateway = value;
                RaisePropertyChanged(() => HasGateway);
            }
        }

        public string Status
        {
            get { return _status; }
            set
            {
                _status = value;
                RaisePropertyChanged(() => Status);
            }
        }

        /// <summary>
        /// Each read of a label property looks up the localised text again. None of them raises a
        /// change notification, so a view only sees new text when it reads the property again.
        /// </summary>
        public string LocationInformationLabel
        {
            get { return "LocationSettingsDetailsHeader".Local(); }
        }

        public string NotificationContactsLabel
        {
            get { return "GenericContactsNotification".Local(); }
        }

        public string NotificationEmailHeaderLabel
        {
            get { return "LocationSettingsNotificationsHeader".Local(); }
        }

        public string NotificationEmailGatewayCommsLostLabel
        {
            get { return "LocationSettingsNotificationsCommunicationLostGatewayCell".Local(); }
        }

        public string NotificationEmailChangeFailedLabel
        {
            get { return "LocationSettingsNotificationsChangeFailureCell".Local(); }
        }

        public string NotificationEmailEvoHomeCommunicationLostLabel
        {
            get { return "LocationSettingsNotificationsCommunicationLostEvoHomeCell".Local(); }
        }

        public string NotificationThermostatFaultLabel
        {
            get { return "LocationSettingsNotificationsThermostatFaultCell".Local(); }
        }

        public string ZoneManagementHeaderLabel
        {
            get { return "LocationZoneOrderSectionHeader".Local(); }
        }

        public string ZoneManagementOrderLabel
        {
            get { return "LocationZoneOrderHeader".Local(); }
        }

        public string ZoneManagementRenameLabel
        {
            get { return "LocationZoneNamesHeader".Local(); }
        }

        /// <summary>
        /// Only a new list assigned through this setter notifies views. Adding items to the current
        /// list raises nothing.
        /// </summary>
        public List<string> Emails
        {
            get { return _emails; }
            set
            {
                _emails = value;
                RaisePropertyChanged(() => Emails);
            }
        }

        public OperatingMode Mode
        {
            get { return _mode; }
            set
            {
                _mode = value;
                RaisePropertyChanged(() => Mode);
            }
        }

        // commands

        public ICommand ComfortAlertsCommand
        {
            // The id passed to the comfort alerts screen is fixed and is not taken from this
            // location.
            get
            {
                return new MvxCommand(() => ShowViewModel<CustomAlertListViewModel>(new
                {
                    zoneId = 1234
                }));
            }
        }

        /// <summary>
        /// Like every command property in this class, each read builds a new MvxCommand, so two
        /// reads never return the same instance.
        /// </summary>
        public ICommand AlertRecipientsCommand
        {
            get
            {
                // The property names of the anonymous object are the keys the target screen reads,
                // so renaming locationId here changes what that screen receives.
                return new MvxCommand(() => ShowViewModel<SettingsAlertRecipientsViewModel>(new
                {
                    locationId = _locationId
                }));
            }
        }

        public ICommand LocationInformationCommand
        {
            get
            {
                // Unlike the other navigations, this one passes a typed parameter object that
                // carries the location id as Id.
                return new MvxCommand(() => ShowViewModel<SettingsLocationInfoViewModel>(new SettingsAddressBaseViewModel.Parameters() {Id = _locationId}));
            }
        }

        public ICommand ShowZonesEditableCommand
        {
            get { return new MvxCommand(() => ShowZoneListViewModel(true)); }
        }

        public ICommand ShowZonesRenameCommand
        {
            get { return new MvxCommand(() => ShowZoneListViewModel(false));}
        }

        /// <summary>
        /// true opens the zone list for reordering, false opens it for renaming.
        /// </summary>
        private void ShowZoneListViewModel(bool sortable)
        {
            // TableStateEditable carries the sortable flag, so the same zone list screen serves
            // both the reorder and the rename command.
            ShowViewModel<SettingsZoneListViewModel>(new
            {
                LocationName = _locationName,
                LocationId = _locationId,
                TableStateEditable = sortable
            });
        }

        public ICommand RevokeTokenDebug
        {
            get
            {
                // Only the in-memory access token changes. The refresh token in the local data
                // store is left as it was.
                return new MvxCommand(() =>
                {
                    // Replaces the in-memory access token with a value that will not authenticate,
                    // so the next call goes down the token failure path.
                    CoreConfigSettings.AccessTokenInMemory = "Junked";
                });
            }
        }

        /// <summary>
        /// Opens the generic duration picker unless loading failed (-20). A still-unloaded -10 is
        /// passed through as the current duration.
        /// </summary>
        private void SetGatewayCommLostDuration()
        {
            // The generic picker gets only CurrentDuration. Unlike the minute-based picker, no
            // setCurrentDuration value is passed.
            if (AlertTimeGatewayCommLost != -20)
            {
                ShowViewModel<SettingsSelectDurationViewModel>(new { LocationId = _locationId, 
                            Type = SettingsNotificationsRequestType.GatewayCommunicationLost, CurrentDuration = AlertTimeGatewayCommLost });
            }
            else
            {
                Alert.ShowAlert("LocationSettingsUnavailableErrorMessageTitle", "LocationSettingsAlertSettingsUnavailableErrorMessage", AlertPopupType.OK);
            }
        }

        public ICommand NotificationGatewayCommLostCommand
        {
            get
            {
                // The method group runs on each execution, so the -20 check reads the current
                // value at tap time and not when the command was created.
                return new MvxCommand(SetGatewayCommLostDuration);
            }
        }

        private void SetEvoHomeCommunicationLostDuration()
        {
            // This check reads the gateway value, not the EvoHome one. Both are set to -20
            // together on every failure path shown here.
            if (AlertTimeGatewayCommLost != -20)
            {
                ShowViewModel<SettingsSelectDurationViewModel>(new { LocationId = _locationId, 
                            Type = SettingsNotificationsRequestType.EvoHomeCommunicationLost, CurrentDuration = AlertTimeEvoHomeCommunicationLost });
            }
            else
            {
                Alert.ShowAlert("LocationSettingsUnavailableErrorMessageTitle", "LocationSettingsAlertSettingsUnavailableErrorMessage", AlertPopupType.OK);
            }
        }

        public ICommand NotificationEvoHomeCommunicationLostCommand
        {
            get { return new MvxCommand(SetEvoHomeCommunicationLostDuration); }
        }

        private void SetThermostatFaultDuration()
        {
            // A disabled alert is passed on as -1. On Android the minute picker's Init leaves -1
            // unchanged, and it selects the off entry there.
            if (AlertTimeThermostatAlert != -20)
            {
                ShowViewModel<SettingsSelectMinuteDurationViewModel>(new { LocationId = _locationId, 
                            Type = SettingsNotificationsRequestType.ThermostatFault, CurrentDuration = AlertTimeThermostatAlert, setCurrentDuration = AlertTimeThermostatAlert });
            }
            else
            {
                Alert.ShowAlert("LocationSettingsUnavailableErrorMessageTitle", "LocationSettingsAlertSettingsUnavailableErrorMessage", AlertPopupType.OK);
            }
        }

        public ICommand NotificationThermostatFaultCommand
        {
            get { return new MvxCommand(SetThermostatFaultDuration); }
        }

        /// <summary>
        /// Change-failure and thermostat-fault use the minute-based picker. The communication-lost
        /// alerts use SettingsSelectDurationViewModel.
        /// </summary>
        private void SetSendFailDuration()
        {
            if (AlertTimeCommTaskFailure != -20)
            {
                // The same stored value fills CurrentDuration and setCurrentDuration. For example,
                // an enabled alert of 30 minutes passes 30, and a disabled one passes -1.
                ShowViewModel<SettingsSelectMinuteDurationViewModel>(new { LocationId = _locationId, 
                            Type = SettingsNotificationsRequestType.SendFailed, CurrentDuration = AlertTimeCommTaskFailure, setCurrentDuration = AlertTimeCommTaskFailure });
            }
            else
            {
                Alert.ShowAlert("LocationSettingsUnavailableErrorMessageTitle", "LocationSettingsAlertSettingsUnavailableErrorMessage", AlertPopupType.OK);
            }
        }

        public ICommand NotificationSendFailCommand
        {
            get { return new MvxCommand(SetSendFailDuration); }
        }

        /// <summary>
        /// Init stores the navigation parameters, then either marks the settings unavailable (no
        /// gateway) or starts loading them.
        /// </summary>
        public void Init(Parameters parameters)
        {
            // These assignments run before the gateway check and before the request, so
            // RequestAlertSettings reads the LocationId set here.
            LocationId = parameters.LocationId;
            LocationName = parameters.LocationName;
            LocationType = parameters.LocationType;
            HasGateway = parameters.HasGateway;

            // HandleNoGateway sets every alert time to -20 and returns before any request is made.
            // Otherwise the load starts without being awaited, so Init returns while the alert
            // times still hold -10.
            if (!HasGateway)
            {
                HandleNoGateway();
                return;
            }

            // Call to get settings
            RequestAlertSettings();
        }
    }
}
