/*
 * Serves as the shared base for location screens. While the view is visible, it polls the location
 * facade for the location's system state and copies the result into the shared ILocationSettings
 * and into bindable quick action properties. It then hands the zones to the derived class through
 * UpdateZoneInformation. Visibility drives the loop: becoming visible creates a timer whose ticks
 * pass through CheckForTimerActions and UpdateLocationStateIfNecessary, and becoming hidden
 * disposes it. An update is skipped while another is in flight, which a static flag tracks across
 * every instance, or while the last response is under 15 seconds old. Messenger subscriptions made
 * in the constructors turn quick action and data change messages into property updates, navigation
 * or a forced reload, and EnsureMessageSubscriptionsRemoved disposes them together with the timer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Utilities.BackwardsCompatibilityPCL4;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Core.ViewModels;
using Jallavik.Localisation;
using Lantalia.App.Core.CacheManager;
using Lantalia.App.Core.Enums;
using Lantalia.App.Core.Helpers;
using Lantalia.App.Core.Messages;
using static Lantalia.App.Core.Messages.ViewUpdateMessages;
using Lantalia.App.Core.Services;
using Lantalia.DataServices.Facades.Interfaces;
using Lantalia.DataServices.Facades.Models;
using Lantalia.DataServices.Facades.Models.Enums;
using Lantalia.DataServices.Facades.Models.Models;
using Lantalia.DataServices.Facades.Models.RequestResponses.App;

namespace Lantalia.App.Core.ViewModels
{
    public class LocationBaseViewModel : BaseAuthenticationViewModel
    {
        #region Variables used in multiple derived classes

        // Variables for updating zone information
        private readonly TimeSpan _firstPollingDelay = TimeSpan.FromMilliseconds(0);
        /// <summary>
        /// Tick period; each tick still has to pass IsLocationStateUpdateDue, which measures from
        /// when the last response returned, not from the last tick.
        /// </summary>
        private readonly TimeSpan _subsequentPollingDelay = TimeSpan.FromSeconds(15);
        /// <summary>
        /// Counts consecutive zone loading failures; SystemLoadingException alerts on the second,
        /// and both it and SystemLoadingComplete reset the count to zero.
        /// </summary>
        protected uint LoadingExceptionCount = 0;
        /// <summary>
        /// Static, so the minimum gap between location updates is the same value for every
        /// instance.
        /// </summary>
        private static TimeSpan TimeBetweenLocationUpdates = TimeSpan.FromSeconds(15);
        /// <summary>
        /// Minimum gap checked by IsAlertingCallDue, measured from when the last alerting response
        /// returned.
        /// </summary>
        private static readonly TimeSpan TimeBetweenAlertingCalls = TimeSpan.FromSeconds(60);

        private readonly IModalDisplay _modalDisplay;
        protected ILocationSettings LocationSettings;
        protected ILocationFacade LocationFacade;
        protected IScheduleCacheService ScheduleCacheService;
        protected IToast IToast;
        /// <summary>
        /// Non-null only while the view is visible and polling; OnVisibilityChanged uses null to
        /// decide whether to start a new timer.
        /// </summary>
        private PCLTimer _updateTimer;
        /// <summary>
        /// Null means no response has been recorded yet, which makes the matching check report due;
        /// OnVisibilityChanged and ExecuteReloadCommand clear the location one to force an
        /// immediate update.
        /// </summary>
        private DateTime? _whenLastLocationStateUpdateReturned, _whenLastAlertingCallReturned;

        /// <summary>
        /// DataChangedToken is dropped and recreated as visibility changes, while the other two
        /// live until EnsureMessageSubscriptionsRemoved.
        /// </summary>
        protected MvxSubscriptionToken SystemModeActiveToken, SystemModeSelectedToken, DataChangedToken;
        private MvxSubscriptionToken _reauthenticationToken, _connectionToken;


        private List<ActiveFault> _allActiveFaults;
        /// <summary>
        /// Static: one instance's in-flight update makes UpdateLocationStateIfNecessary return
        /// early on every other instance until RecordQuickActionCallReturned clears it.
        /// </summary>
        private static bool _isUpdatingLocationState;
        private bool _isRequestingAlertingInformation;
        private bool _isHudDisplayed;
        private QuickActionType _localQuickActionType;
        private bool _quickActionIsActive;
        private string _quickActionSetUntil, _quickActionText;
        private string _locationId;
        private HeatingSystemType _locationHeatingSystemType;
        protected string _fullLocationName;
        private string _systemDeviceId;
        private bool _isLoading;
        private List<ZoneViewModel> _rooms;
        private int _index;
        private bool _isBusy;
        /// <summary>
        /// False until the first location update of this instance returns, and sent with every
        /// request; after that it stays true.
        /// </summary>
        private bool _isQuickActionListAvailable = false;
        private MyCommand _reloadCommand;
        private string _busyMessage = string.Empty;
        private string _busyMessageDroid = "LeftMenuPullToRefresh".Local();
        private bool _hasGatewayCommunicationAlerts, _hasSystemCommunicationLostAlerts, _hasSystemBatteryLowAlerts, _hasSystemSensorFailureAlert;
        /// <summary>
        /// Static and public; OnVisibilityChanged copies it into IsHudDisplayed, and
        /// UpdateLocationState clears it once any response arrives.
        /// </summary>
        public static bool ShowHudOnSettingsChange = false;

        #endregion

        /// <summary>
        /// Resolves each dependency from the Mvx container. Both constructors subscribe to the same
        /// messages and start with IsLoading true, which stays until Rooms is assigned.
        /// </summary>
        protected LocationBaseViewModel()
        {
            LocationFacade = Mvx.Resolve<ILocationFacade>();
            _modalDisplay = Mvx.Resolve<IModalDisplay>();
            LocationSettings = Mvx.Resolve<ILocationSettings>();
            ScheduleCacheService = Mvx.Resolve<IScheduleCacheService>();
            IToast = Mvx.Resolve<IToast>();

            _connectionToken = MvxMessenger.SubscribeOnMainThread<NoNetworkConnectionMessage>(ShowNoConnectionView);
            // Set up token to listen out for configation changes from settings view
            LocationId = LocationSettings.CurrentLocationID;
            SystemModeActiveToken = MvxMessenger.SubscribeOnMainThread<QuickActionsChangedMessage>(QuickActionSetView);
            SystemModeSelectedToken = MvxMessenger.SubscribeOnMainThread<QuickActionsMenuItemSelectedMessage>(QuickActionSelected);
            DataChangedToken = MvxMessenger.SubscribeOnMainThread<TemperatureOrQuickActionChangedMessage>(OnDataChangedMessage);
            IsLoading = true;
        }

        /// <summary>
        /// Takes the facade, modal display, settings and schedule cache from its arguments; the
        /// toast service is still resolved from Mvx.
        /// </summary>
        protected LocationBaseViewModel(IBaseIoCContainer baseIoCContainer, IActiveAlertService activeAlertService,
            ILocationFacade locationFacade, IModalDisplay modalDisplay, IQuickActionService quickActionService,
            IDateUtils dateUtils)
            : base(baseIoCContainer)
        {
            LocationFacade = locationFacade;
            _modalDisplay = modalDisplay;
            LocationSettings = baseIoCContainer.LocationSettings;
            ScheduleCacheService = baseIoCContainer.ScheduleCacheService;
            IToast = Mvx.Resolve<IToast>();

            _connectionToken = MvxMessenger.SubscribeOnMainThread<NoNetworkConnectionMessage>(ShowNoConnectionView);
            LocationId = LocationSettings.CurrentLocationID;
            SystemModeActiveToken = MvxMessenger.SubscribeOnMainThread<QuickActionsChangedMessage>(QuickActionSetView);
            SystemModeSelectedToken = MvxMessenger.SubscribeOnMainThread<QuickActionsMenuItemSelectedMessage>(QuickActionSelected);
            DataChangedToken = MvxMessenger.SubscribeOnMainThread<TemperatureOrQuickActionChangedMessage>(OnDataChangedMessage);
            IsLoading = true;
        }

        /// <summary>
        /// Set to true once the schedule for LocationId has been fetched through
        /// ScheduleCacheService during a successful update.
        /// </summary>
        protected bool IsScheduleLoaded { get; set; }

        /// <summary>
        /// Worked example: with a response returned at 10:00:00, a tick at 10:00:14 is not due and
        /// a tick at 10:00:15 is due, because the comparison is inclusive.
        /// </summary>
        private bool IsLocationStateUpdateDue()
        {
            if (_whenLastLocationStateUpdateReturned == null) return true;
            if (DateTime.UtcNow - _whenLastLocationStateUpdateReturned.Value >= TimeBetweenLocationUpdates) return true;
            return false;
        }

        /// <summary>
        /// Unlike the location check, this comparison is strict, so exactly 60 seconds after the
        /// last return is still not due, while 60.001 seconds is.
        /// </summary>
        private bool IsAlertingCallDue()
        {
            if (_whenLastAlertingCallReturned == null) return true;
            if (DateTime.UtcNow - _whenLastAlertingCallReturned.Value > TimeBetweenAlertingCalls) return true;
            return false;
        }

        #region Properties used in multiple derived classes

        /// <summary>
        /// Setting the list also pushes it into the resolved IActiveAlertService, so other users of
        /// that service read the same list.
        /// </summary>
        public List<ActiveFault> AllActiveFaults
        {
            get { return _allActiveFaults; }
            set
            {
                _allActiveFaults = value;
                RaisePropertyChanged(() => AllActiveFaults);
                Mvx.Resolve<IActiveAlertService>().AllActiveFaults = AllActiveFaults;
            }
        }

        /// <summary>
        /// Backed by the static field, so setting it on any instance changes what every instance
        /// reads; change notification is raised only on the instance that set it.
        /// </summary>
        public bool IsUpdatingLocationState
        {
            get { return _isUpdatingLocationState; }
            set
            {
                _isUpdatingLocationState = value;
                RaisePropertyChanged(() => IsUpdatingLocationState);
            }
        }

        public bool IsRequestingAlertingInformation
        {
            get { return _isRequestingAlertingInformation; }
            set
            {
                _isRequestingAlertingInformation = value;
                RaisePropertyChanged(() => IsRequestingAlertingInformation);
            }
        }

        /// <summary>
        /// Each set, even to an unchanged value, publishes a DisplayHudMessage so the view layer
        /// can show or hide the HUD.
        /// </summary>
        public bool IsHudDisplayed
        {
            get { return _isHudDisplayed; }
            set
            {
                _isHudDisplayed = value;
                RaisePropertyChanged(() => IsHudDisplayed);
                MvxMessenger.Publish(new DisplayHudMessage(this, _isHudDisplayed));
            }
        }

        /// <summary>
        /// On show, it starts polling unless the view is busy or a timer already exists, and it
        /// resubscribes to data change messages. On hide, it stops polling and unsubscribes, so a
        /// hidden screen neither polls nor reloads on data changes.
        /// </summary>
        protected override void OnVisibilityChanged()
        {
            base.OnVisibilityChanged();
            // Runs on both show and hide, so every visibility change publishes a DisplayHudMessage
            // carrying the static request flag.
            IsHudDisplayed = ShowHudOnSettingsChange;
            if (IsVisible)
            {
                if (!IsBusy && _updateTimer == null)
                {
                    // Clearing the last return time makes the zero-delay first tick pass
                    // IsLocationStateUpdateDue.
                    _whenLastLocationStateUpdateReturned = null;
                    _updateTimer = new PCLTimer(CheckForTimerActions, this, _firstPollingDelay, _subsequentPollingDelay);
                }
                if (DataChangedToken == null)
                {
                    DataChangedToken = MvxMessenger.SubscribeOnMainThread<TemperatureOrQuickActionChangedMessage>(OnDataChangedMessage);
                }
            }
            else
            {
                DisposeTimerIfNecessary();
                if (DataChangedToken != null)
                {
                    MvxMessenger.Unsubscribe<TemperatureOrQuickActionChangedMessage>(DataChangedToken);
                    DataChangedToken = null;
                }
            }
        }

        /// <summary>
        /// Applies quick action state pushed from elsewhere; setting LocalQuickActionType and
        /// QuickActionSetUntil each rebuilds QuickActionText, so after both it reflects the new
        /// pair.
        /// </summary>
        private void QuickActionSetView(QuickActionsChangedMessage obj)
        {
            QuickActionIsActive = obj.SystemModeIsActive;
            LocalQuickActionType = obj.ActiveQuickActionType;
            QuickActionSetUntil = obj.SystemModeSetUntil;
            MvxMessenger.Publish(new ShowActivityViewMessage(this, LocationActivityType.SetQuickMode));
        }

        /// <summary>
        /// A temperature or quick action change forces a full reload, unless a reload is already
        /// marked busy.
        /// </summary>
        private void OnDataChangedMessage(TemperatureOrQuickActionChangedMessage obj)
        {
            ExecuteReloadCommand();
        }

        /// <summary>
        /// Records an analytics event for the known quick action types, then opens the quick action
        /// settings screen with the current active state, end time, location and device id.
        /// </summary>
        private void QuickActionSelected(QuickActionsMenuItemSelectedMessage obj)
        {
            MvxTrace.Trace("QuickActionSelected");
            var systemModeMenuPosition = obj.MenuPosition;

            string quickActionEvent = "";

            switch (obj.SystemModeType)
            {
                case QuickActionType.Economy:
                    quickActionEvent = "QuickActionEconomyClick";
                    break;
                case QuickActionType.Away:
                    quickActionEvent = "QuickActionAwayClick";
                    break;
                case QuickActionType.DayOff:
                    quickActionEvent = "QuickActionDayOffClick";
                    break;
                case QuickActionType.Custom:
                    quickActionEvent = "QuickActionCustomClick";
                    break;
                case QuickActionType.HeatingOff:
                    quickActionEvent = "QuickActionHeatingOffClick";
                    break;
            }

            // Types outside the switch, such as YourSettings, leave the event name empty and skip
            // analytics but still navigate.
            if (quickActionEvent != "")
            {
                MvxMessenger.Publish(new AnalyticsTrackEventMessage(this, "Login", "Quick Action", quickActionEvent));
            }

            ShowViewModel<QuickActionsSettingsViewModel>(new QuickActionsSettingsViewModel.Parameters
                {
                    QuickActionType = obj.SystemModeType,
                    MenuPositon = systemModeMenuPosition,
                    SystemModeIsActive = QuickActionIsActive,
                    SystemModeSetUntil = QuickActionSetUntil,
                    LocationId = LocationId,
                    SystemId = SystemDeviceId
                });
        }

        /// <summary>
        /// Returns early while an alerting request is running, before IsAlertingCallDue allows
        /// another, or when no system device id is known.
        /// </summary>
        public void MakeAlertingCallIfNecessary()
        {
            if (IsRequestingAlertingInformation) return;
            if (!IsAlertingCallDue()) return;
            // Should not be none by now, if it is then the gateway has failed to report it's id, so don't send alerting data.
            if (string.IsNullOrEmpty(SystemDeviceId)) return;
        }

        private void RecordAlertingCallReturned()
        {
            _whenLastAlertingCallReturned = DateTime.UtcNow;
            IsRequestingAlertingInformation = false;
        }

        private async void MakeAlertingCall()
        {
            IsRequestingAlertingInformation = true;
            NetworkActivityIndicatorManager.Instance.ShowiOSNetworkActivity(this, true);

            var response = await LocationFacade.LocationAlerts(new LocationAlertRequest
            {
                LocationId = _locationId,
                AccessToken = CoreConfigSettings.AccessTokenInMemory,
                RefreshToken = LocalDataStore.GetCurrentRefreshToken()
            }, SystemDeviceId);

            NetworkActivityIndicatorManager.Instance.ShowiOSNetworkActivity(this, false);

            if (response.Status == ResponseStatus.Success)
            {
                HasGatewayCommunicationAlerts = response.Content.HasGatewayCommunicationLostAlerts;
                UpdateOAuthTokensIfRequired(response);
            }
            if (response.Status == ResponseStatus.Error)
            {
                ShowAccessErrorViews(response.ErrorResponse[0].Code, response.ErrorResponse[0].ErrorDescription);
            }
            RecordAlertingCallReturned();
        }

        public bool HasGatewayCommunicationAlerts
        {
            get { return _hasGatewayCommunicationAlerts; }
            set
            {
                _hasGatewayCommunicationAlerts = value;
                RaisePropertyChanged(() => HasGatewayCommunicationAlerts);
            }
        }

        public bool HasSystemCommunicationLostAlerts
        {
            get { return _hasSystemCommunicationLostAlerts; }
            set
            {
                _hasSystemCommunicationLostAlerts = value;
                RaisePropertyChanged(() => HasSystemCommunicationLostAlerts);
            }
        }

        public bool HasSystemBatteryLowAlerts
        {
            get { return _hasSystemBatteryLowAlerts; }
            set
            {
                _hasSystemBatteryLowAlerts = value;
                RaisePropertyChanged(() => HasSystemBatteryLowAlerts);
            }
        }

        public bool HasSystemSensorFailureAlert
        {
            get { return _hasSystemSensorFailureAlert; }
            set
            {
                _hasSystemSensorFailureAlert = value;
                RaisePropertyChanged(() => HasSystemSensorFailureAlert);
            }
        }

        /// <summary>
        /// Routes an error code to its screen: maintenance mode, HandleUnAuthorisedError with false
        /// for an invalid grant, or the licence agreement view. Any other code is ignored.
        /// </summary>
        private async Task ShowAccessErrorViews(ErrorCode code, string errorDescription)
        {
            switch (code)
            {
                case ErrorCode.MaintenanceMode:
                    ShowViewModel<MaintenanceModeViewModel>();
                    break;
                case ErrorCode.InvalidGrant:
                    HandleUnAuthorisedError(false);
                    break;
                case ErrorCode.EndUserLicenseAgreementNotYetAccepted:
                    ShowEulaViewIfNotShowing();
                    break;

            }
        }

        /// <summary>
        /// Timer callback: a tick is dropped while a modal is definitely shown, and the next tick
        /// tries again.
        /// </summary>
        private void CheckForTimerActions()
        {
            if (IsAModalDefinitelyShown()) return;
            UpdateLocationStateIfNecessary();
        }


        // Return whether or not a modal is definitely shown, if not sure return false
        private bool IsAModalDefinitelyShown()
        {
            return _modalDisplay.IsModalShown ?? false;
        }

        /// <summary>
        /// Sets the in-flight flag before starting UpdateLocationState and does not await it. Later
        /// ticks and reloads therefore return at the first check until
        /// RecordQuickActionCallReturned clears the flag.
        /// </summary>
        public void UpdateLocationStateIfNecessary()
        {
            if (IsUpdatingLocationState) return;
            if (!IsLocationStateUpdateDue()) return;

            IsUpdatingLocationState = true;

            // Re-reads the current location so that a location switched in settings is used by the
            // next update.
            LocationId = LocationSettings.CurrentLocationID;

            UpdateLocationState();
        }

        /// <summary>
        /// Requests the location system state. On success it updates settings, quick action state,
        /// zones and schedule; on error it routes by error code. Both outcomes end in
        /// RecordQuickActionCallReturned.
        /// </summary>
        public async Task UpdateLocationState()
        {
            NetworkActivityIndicatorManager.Instance.ShowiOSNetworkActivity(this, true);

            // Re-resolves the facade on every update, replacing whichever instance the constructor
            // stored.
            LocationFacade = Mvx.Resolve<ILocationFacade>();

            if (string.IsNullOrEmpty(CoreConfigSettings.AccessTokenInMemory))
                MvxTrace.Trace("UpdateLocationState :: ACCESS TOKEN IN MEMORY IS NULL");

            var response = await LocationFacade.LocationSystem(new LocationSystemRequest
            {
                LocationId = _locationId,
                QuickAction = LocalQuickActionType,
                AccessToken = CoreConfigSettings.AccessTokenInMemory,
                UserId = CoreConfigSettings.UserId,
                RefreshToken = LocalDataStore.GetCurrentRefreshToken(),
                IsOwner = LocationSettings.IsLocationOwner


            }, _isQuickActionListAvailable);

            // Hides the HUD and clears the settings-change request as soon as any response
            // arrives, whether it succeeded or failed.
            IsHudDisplayed = false;
            ShowHudOnSettingsChange = false;
            NetworkActivityIndicatorManager.Instance.ShowiOSNetworkActivity(this, false);


            if (response.Status == ResponseStatus.Success)
            {
                // Stored before the zones check, so MakeAlertingCallIfNecessary sees the device id
                // even when zones are null.
                SystemDeviceId = response.Content.LocationModel.SystemDeviceId;

                HasGatewayCommunicationAlerts = response.Content.LocationModel.HasCommLostSystemOrGatewayAlert;
                // Null zones skip every settings and zone update below; the only change made is to
                // mark the quick action inactive.
                if (response.Content.LocationModel.Zones != null)
                {
                    LocationSettings.HeatingSystemType = response.Content.LocationModel.HeatingSystemType;
                    LocationSettings.LocationViewType = response.Content.LocationModel.LocationViewType;
                    var systemModesConfig = response.Content.LocationModel.SystemModesConfiguration;

                    //we need to move off ( so that it will be last item in list, when the user doesn't have this set up')
                    var offSystemConfig = systemModesConfig.SingleOrDefault(a => a.SystemMode == QuickActionType.HeatingOff);

                    // Remove then Add moves the HeatingOff entry to the end, so [HeatingOff,
                    // Economy, Away] becomes [Economy, Away, HeatingOff]. SingleOrDefault throws
                    // if the list holds more than one HeatingOff entry.
                    if (offSystemConfig != null)
                    {
                        systemModesConfig.Remove(offSystemConfig);
                        systemModesConfig.Add(offSystemConfig);
                    }

                    // Filtering runs after the reorder and builds a new list without EnableBoost,
                    // so that mode never reaches LocationSettings or the tiles.
                    systemModesConfig = systemModesConfig.Where(x => x.SystemMode != QuickActionType.EnableBoost).ToList();
                    LocationSettings.SystemModesConfiguration = systemModesConfig;


                    // Fan modes are taken from the first zone only; with an empty zone list, the
                    // previous value is kept.
                    if (response.Content.LocationModel.Zones.Any())
                        LocationSettings.AllowedFanModes = response.Content.LocationModel.Zones.First().AllowedFanSettings;

                    // Log the System device id and time zone offset to the Application 
                    LocationSettings.SystemDeviceId = response.Content.LocationModel.SystemDeviceId;
                    LocationSettings.UsingDayLightSaving = response.Content.LocationModel.SupportsDaylightSaving;
                    LocationSettings.TimeOffsetMinutes = response.Content.LocationModel.TimeOffset;

                    // UpdateQuickActionInformation needs the zone count: with zero zones, it
                    // leaves the quick action inactive with no end time.
                    LocationSettings.SystemModeStatus = response.Content.LocationModel.QuickActionStatus.QuickAction;
                    UpdateQuickActionInformation(response.Content.LocationModel.QuickActionStatus,
                        response.Content.LocationModel.Zones.Count());
                    // One comfort mode tile per configured mode.
                    QuickActions = systemModesConfig.Select(config => { var mode = new ComfortSystemModeModel(Mvx.Resolve<IBaseIoCContainer>()); mode.Setup(config.SystemMode, this); return mode; }).ToList();
                    // QuickActions is an auto-property, so the new list has to be announced
                    // explicitly.
                    RaisePropertyChanged(() => QuickActions);

                    // Called last in this branch, so derived classes see settings and quick action
                    // state already updated.
                    UpdateZoneInformation(response.Content.LocationModel);
                }
                else
                {
                    QuickActionIsActive = false;
                }

                // Runs for every successful response, with or without zones.
                UpdateOAuthTokensIfRequired(response);
                MakeAlertingCallIfNecessary();

                // We need to load Week Schedule information here 
                // Show the Network Activity icon while we read from local db, this may be pulling data from the web as well. 
                NetworkActivityIndicatorManager.Instance.ShowiOSNetworkActivity(this, true);

                // The schedule load is awaited, so IsScheduleLoaded and the derived
                // ToggleScheduleButtonVisibility run only after it completes.
                await ScheduleCacheService.GetScheduleByLocationId(LocationId);
                IsScheduleLoaded = true;
                ToggleScheduleButtonVisibility();
                NetworkActivityIndicatorManager.Instance.ShowiOSNetworkActivity(this, false);

            }

            if (response.Status == ResponseStatus.Error)
            {
                // Only the first error is inspected. InternalError is reported as a tracking
                // message, and LocationDoesntExist finishes loading with the error screen.
                var errorResponse = response.ErrorResponse.FirstOrDefault();

                if (errorResponse.Code == ErrorCode.InvalidGrant)
                {
                    HandleUnAuthorisedError(true);
                }
                else if (errorResponse.Code == ErrorCode.InternalError)
                {
                    MvxMessenger.Publish(new InternalErrorTrackingMessage(this, "STACKTRACE : " + errorResponse.ErrorDescription));
                }
                else if (errorResponse.Code == ErrorCode.LocationDoesntExist)
                {
                    SystemLoadingComplete(true, FullLocationName);
                }

                // The first error then also goes through ShowAccessErrorViews, whichever branch
                // ran above.
                ShowAccessErrorViews(response.ErrorResponse[0].Code, response.ErrorResponse[0].ErrorDescription);
            }

            // Runs for every response status, releasing the in-flight and busy flags and stamping
            // the return time used by the next due check.
            RecordQuickActionCallReturned();
            _isQuickActionListAvailable = true;
        }

        /// <summary>
        /// Empty hook for derived views; it is called after each successful schedule load.
        /// </summary>
        public virtual void  ToggleScheduleButtonVisibility()
        {
            
        }

        private void RecordQuickActionCallReturned()
        {
            _whenLastLocationStateUpdateReturned = DateTime.UtcNow;
            IsUpdatingLocationState = false;
            IsBusy = false;
        }

        #region properties that need to be singletons between view models

        /// <summary>
        /// Derives the active flag, the end time text and the local quick action type from the
        /// server's status. With a null model or zero zones, it sets an empty end time and an
        /// inactive state and leaves LocalQuickActionType unchanged.
        /// </summary>
        private void UpdateQuickActionInformation(QuickActionModel quickActionModel, int zoneCount)
        {
            var quickActionSetOrEnabledState = false; ;
            var systemModeSetUntil = "";

            var localQuickActionType = LocalQuickActionType;

            if (quickActionModel != null)
            {
                var systemStatus = quickActionModel;

                if (zoneCount > 0)
                {
                    // The OR with the previous local type can make this test true on its own.
                    // However, the override below makes the final flag depend only on the server's
                    // type: active unless it is YourSettings, AutoChangeover or
                    // SwitchOffFrostProtection.
                    if (IsQuickActionSetOrEnabled(systemStatus))
                    {
                        quickActionSetOrEnabledState = true;
                    }


                    //need to use local variable so that we don't use the system status for these conditions
                    localQuickActionType = quickActionModel.QuickAction;
                    if (localQuickActionType == QuickActionType.YourSettings || localQuickActionType == QuickActionType.AutoChangeover ||
                        localQuickActionType == QuickActionType.SwitchOffFrostProtection)
                    {
                        quickActionSetOrEnabledState = false;
                    }

                    // Without a next switch time, the end text stays empty whatever the type.
                    if (systemStatus.QuickActionNextTime != null)
                    {
                        switch (systemStatus.QuickAction)
                        {
                            // These types show no end time even when the server sends one.
                            case QuickActionType.HeatingOff:
                            case QuickActionType.YourSettings:
                            case QuickActionType.AutoChangeover:
                            case QuickActionType.SwitchOffFrostProtection:
                            case QuickActionType.DisableBoost:
                            case QuickActionType.EnableBoost:
                            case QuickActionType.LimitTemperature:
                            case QuickActionType.OneHourHeatOnly:
                                systemModeSetUntil = "";
                                break;
                            // Economy shows only the clock time. Example: a next time of 18:00,
                            // with a daylight saving offset of 60 and a location offset of 0,
                            // gives 19:00.
                            case QuickActionType.Economy:
                                if (systemStatus.QuickActionNextTime != null)
                                {
                                    var systemNextTime = (DateTime) systemStatus.QuickActionNextTime;
                                    // We have to work out the offset, using the DST setting first - we cannot use the current time of year to do so
                                    // We then have to add the offset in the location to show the correct switching time in one location
                                    // relative to another.
                                    var totalOffsetToBeAdded = DateUtils.DaylightSavingOffsetToBeAdded(systemNextTime, LocationSettings.TimeOffsetMinutes) +
                                                               Mvx.Resolve<ILocationSettings>().TimeOffsetMinutes;

                                    var timeSwitchingToBeUsed = systemNextTime.AddMinutes(totalOffsetToBeAdded);
                                    systemModeSetUntil = timeSwitchingToBeUsed.ToString("HH:mm");
                                }
                                break;
                            // These modes show a day and short month, for example 5 Mar, which
                            // UpdateQuickActionText upper-cases to 5 MAR.
                            case QuickActionType.Away:
                            case QuickActionType.DayOff:
                            case QuickActionType.Custom:
                                if (systemStatus.QuickActionNextTime != null)
                                {
                                    // not using language service went wrong
                                    var languageSvc = Mvx.Resolve<ILanguageService>();
                                    // The thread culture is set before formatting, because the
                                    // month abbreviation in d MMM depends on it.
                                    languageSvc.SetValidCultureToCurrentThread();
                                    var systemNextTime = (DateTime) systemStatus.QuickActionNextTime;
                                    var totalOffsetToBeAdded = DateUtils.DaylightSavingOffsetToBeAdded(systemNextTime, LocationSettings.TimeOffsetMinutes) +
                                                               Mvx.Resolve<ILocationSettings>().TimeOffsetMinutes;

                                    var timeSwitchingToBeUsed = systemNextTime.AddMinutes(totalOffsetToBeAdded);

                                    systemModeSetUntil = timeSwitchingToBeUsed.ToString("d MMM");
                                }
                                break;
                        }
                    }
                    else
                    {
                        systemModeSetUntil = "";
                    }
                }
            }
            // The end time is set before the type, so the final UpdateQuickActionText call,
            // triggered by LocalQuickActionType, sees both new values.
            QuickActionSetUntil = systemModeSetUntil;
            QuickActionIsActive = quickActionSetOrEnabledState;

            LocalQuickActionType = localQuickActionType;
        }

        /// <summary>
        /// True unless both the previous local type and the server's type are each one of
        /// YourSettings, AutoChangeover or SwitchOffFrostProtection.
        /// </summary>
        private bool IsQuickActionSetOrEnabled(QuickActionModel systemStatus)
        {
            return (LocalQuickActionType != QuickActionType.YourSettings && LocalQuickActionType != QuickActionType.AutoChangeover && LocalQuickActionType != QuickActionType.SwitchOffFrostProtection) ||
                   (systemStatus.QuickAction != QuickActionType.YourSettings && systemStatus.QuickAction != QuickActionType.AutoChangeover && systemStatus.QuickAction != QuickActionType.SwitchOffFrostProtection);

        }

        /// <summary>
        /// Derived classes override this to build their zone view models from the response; the
        /// base only writes a trace.
        /// </summary>
        protected virtual void UpdateZoneInformation(LocationItemModel location)
        {
            MvvmCross.Platform.Mvx.Trace("UpdateZoneInformation was not implemented, please implement this class");
        }

        /// <summary>
        /// Every set rebuilds QuickActionText, as QuickActionSetUntil's setter also does.
        /// </summary>
        public QuickActionType LocalQuickActionType
        {
            get { return _localQuickActionType; }
            set
            {
                _localQuickActionType = value;
                RaisePropertyChanged(() => LocalQuickActionType);
                UpdateQuickActionText();
            }
        }

        public bool QuickActionIsActive
        {
            get { return _quickActionIsActive; }
            set
            {
                _quickActionIsActive = value;
                RaisePropertyChanged(() => QuickActionIsActive);
            }
        }

        public string QuickActionSetUntil
        {
            get { return _quickActionSetUntil; }
            set
            {
                _quickActionSetUntil = value;
                RaisePropertyChanged(() => QuickActionSetUntil);
                UpdateQuickActionText();
            }
        }

        public string QuickActionText
        {
            get { return _quickActionText; }
            set
            {
                _quickActionText = value;
                RaisePropertyChanged(() => QuickActionText);
            }
        }

        /// <summary>
        /// Builds the banner text from LocalQuickActionType and QuickActionSetUntil. YourSettings
        /// gives the schedule message. Otherwise the mode's text is followed, when an end time
        /// exists, by the active-to text and the upper-cased end time; for example, Economy with
        /// 19:00 gives the economy text, its active-to text, then 19:00. Types outside the switch
        /// start from an empty mode text.
        /// </summary>
        public virtual void UpdateQuickActionText()
        {
            var quickActionText = "";

            if (LocalQuickActionType != QuickActionType.YourSettings)
            {
                
                // Date wording is the default; Economy swaps in the time wording because its end
                // time is an HH:mm clock time.
                var activeToText = "LocationScheduleActiveToTextDate".Local();
                switch (LocalQuickActionType)
                {
                    case QuickActionType.Economy:
                        activeToText = "LocationScheduleActiveToText".Local();
                        quickActionText = "LocationEconomyModeActive".Local();
                        break;
                    case QuickActionType.Away:
                        quickActionText = "LocationAwayModeActive".Local();
                        break;
                    case QuickActionType.DayOff:
                        quickActionText = "LocationDayOffModeActive".Local();
                        break;
                    case QuickActionType.Custom:
                        quickActionText = "LocationCustomModeActive".Local();
                        break;
                    case QuickActionType.HeatingOff:
                        quickActionText = "LocationHeatingOffModeActive".Local();
                        break;
                }

                if (!String.IsNullOrEmpty(QuickActionSetUntil))
                {
                    quickActionText = quickActionText + " " + activeToText + " " + QuickActionSetUntil.ToUpper();
                }

            }
            else
            {
                quickActionText = "LocationScheduleModeActiveMessage".Local();
            }

            QuickActionText = quickActionText;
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

        public HeatingSystemType LocationHeatingSystemType
        {
            get { return _locationHeatingSystemType; }
            set
            {
                _locationHeatingSystemType = value;
                RaisePropertyChanged(() => LocationHeatingSystemType);
            }
        }

        public string FullLocationName
        {
            get { return _fullLocationName; }
            set
            {
                _fullLocationName = value;
                RaisePropertyChanged(() => FullLocationName);
            }
        }

        public string SystemDeviceId
        {
            get { return _systemDeviceId; }
            set
            {
                _systemDeviceId = value;
                RaisePropertyChanged(() => SystemDeviceId);
            }
        }

        #endregion

        public bool IsLoading
        {
            get { return _isLoading; }
            set
            {
                _isLoading = value;
                RaisePropertyChanged(() => IsLoading);
            }
        }

        /// <summary>
        /// Assigning rooms ends the loading state and records the zone count in LocationSettings.
        /// The value must not be null, since Count is read from it.
        /// </summary>
        public List<ZoneViewModel> Rooms
        {
            get { return _rooms; }
            set
            {
                _rooms = value;
                RaisePropertyChanged(() => Rooms);
                IsLoading = false;

                LocationSettings.ZoneCount = Rooms.Count;
            }
        }

        /// <summary>
        /// The first failure only writes a trace. The second consecutive one resets the counter,
        /// shows an alert on the main thread and finishes loading with the error screen.
        /// </summary>
        protected virtual void SystemLoadingException(string message, string locationName)
        {

            LoadingExceptionCount++;
            MvvmCross.Platform.Mvx.Trace("Exception thrown loading zones, count {0}, message : {1}", LoadingExceptionCount, message);

            if (LoadingExceptionCount > 1)
            {
                LoadingExceptionCount = 0;
                InvokeOnMainThread(() => Mvx.Resolve<IAlert>().ShowAlert("GenericErrorUpdating", "LocationZoneOrderErrorRetrievalMessage", AlertPopupType.OK));

                SystemLoadingComplete(true, locationName);
            }
        }

        /// <summary>
        /// Publishes the finished message only when something subscribes to it, passing whether no
        /// quick action is active. When hasError is true, it also opens the no gateways or zones
        /// screen for the current location.
        /// </summary>
        protected virtual void SystemLoadingComplete(bool hasError = false, string locationName = "")
        {
            if (MvxMessenger.HasSubscriptionsFor<LocationsFinishedLoadingMessage>())
                MvxMessenger.Publish(new LocationsFinishedLoadingMessage(!QuickActionIsActive, this));

            LoadingExceptionCount = 0;

            if (hasError)
            {
                ShowViewModel<ErrorNoGatewaysOrZonesViewModel>(new ErrorNoGatewaysOrZonesViewModel.Parameters { LocationName = locationName, LocationId = LocationSettings.CurrentLocationID });
            }
        }

        private bool TryInPlaceUpdate(List<ZoneViewModel> currentList, List<ZoneViewModel> unorderedList)
        {
            if (currentList == null || unorderedList == null) return false;
            if (currentList.Count != unorderedList.Count) return false;

            var dictionary = unorderedList.ToDictionary(r => r.RoomId, r => r);

            foreach (var room in currentList)
            {
                ZoneViewModel updatedRoom;
                if (!dictionary.TryGetValue(room.RoomId, out updatedRoom))
                    return false;

                room.CopyFrom(updatedRoom);
            }
            return true;
        }

        public int Index
        {
            get { return _index; }
            set
            {
                _index = value;
                RaisePropertyChanged(() => Index);
            }
        }

        #endregion

        /// <summary>
        /// Disposes and nulls the timer, so OnVisibilityChanged can create a fresh one the next
        /// time the view appears.
        /// </summary>
        private void DisposeTimerIfNecessary()
        {
            if (_updateTimer == null) return;
            _updateTimer.Dispose();
            _updateTimer = null;
        }

        /// <summary>
        /// Setting it also updates BusyMessage. Each set to false publishes a ZonesUpdateMessage
        /// where IIsAndroidService resolves, and RecordQuickActionCallReturned does that after
        /// every update.
        /// </summary>
        public bool IsBusy
        {
            get { return this._isBusy; }
            set
            {
                this._isBusy = value;
                RaisePropertyChanged(() => IsBusy);

                BusyMessage = _isBusy ? "LeftMenuRefreshing".Local() : string.Empty;

                if (!IsBusy && Mvx.CanResolve<IIsAndroidService>())
                {
                    MvxMessenger.Publish(new ZonesUpdateMessage(this));
                }
            }
        }

        public string BusyMessage
        {
            get { return _busyMessage; }
            set
            {
                _busyMessage = value;
                RaisePropertyChanged(() => BusyMessage);
            }
        }

        public string BusyMessageDroid
        {
            get { return _busyMessageDroid; }
            set
            {
                _busyMessageDroid = value;
                RaisePropertyChanged(() => BusyMessageDroid);
            }
        }

        public MyCommand ReloadCommand
        {
            get
            {
                // Created on first access and reused afterwards.
                return _reloadCommand ?? (_reloadCommand = new MyCommand(ExecuteReloadCommand));
            }
        }

        /// <summary>
        /// Marks the view busy, clears the last return time so the update counts as due, then asks
        /// for an update. If another update is already in flight, the request still returns early,
        /// and the busy flag clears when that update finishes.
        /// </summary>
        private void ExecuteReloadCommand()
        {
            if (!IsBusy)
            {
                // Update the location state - full reload 
                IsBusy = true;
                _whenLastLocationStateUpdateReturned = null;
                UpdateLocationStateIfNecessary();
            }
        }

        /// <summary>
        /// Disposes each subscription token and the timer and sets them to null, so a second call
        /// has nothing left to dispose.
        /// </summary>
        public override void EnsureMessageSubscriptionsRemoved()
        {
            base.EnsureMessageSubscriptionsRemoved();

            if (SystemModeSelectedToken != null)
            {
                SystemModeSelectedToken.Dispose();
                SystemModeSelectedToken = null;
            }

            if (DataChangedToken != null)
            {
                DataChangedToken.Dispose();
                DataChangedToken = null;
            }

            if (_reauthenticationToken != null)
            {
                _reauthenticationToken.Dispose();
                _reauthenticationToken = null;
            }

            if (_connectionToken != null)
            {
                _connectionToken.Dispose();
                _connectionToken = null;
            }

            if (SystemModeActiveToken != null)
            {
                SystemModeActiveToken.Dispose();
                SystemModeActiveToken = null;
            }

            DisposeTimerIfNecessary();
        }

        /// <summary>
        /// The properties every event of this location view carries; each view adds its own.
        /// </summary>
        protected virtual Dictionary<string, string> GetLocationViewEventParameters()
        {
            // The base set is empty; overrides supply the per-view properties that
            // TrackLocationViewEvent merges.
            return new Dictionary<string, string>();
        }

        /// <summary>
        /// The keys of a zone's room information dictionary.
        /// </summary>
        public enum RoomInfoKeys { RoomState, RoomStateText }

        private bool _isLocationLoaderDisplayed;
        public bool IsLocationLoaderDisplayed
        {
            get { return _isLocationLoaderDisplayed; }
            set { _isLocationLoaderDisplayed = value; RaisePropertyChanged(() => IsLocationLoaderDisplayed); }
        }

        /// <summary>
        /// The comfort mode tiles of this location; a tile press comes back through QuickActionClicked.
        /// </summary>
        public List<ComfortSystemModeModel> QuickActions { get; set; } = new List<ComfortSystemModeModel>();

        /// <summary>
        /// Tile presses take the same path as a menu selection, including analytics and navigation,
        /// by wrapping the type in a message.
        /// </summary>
        public void QuickActionClicked(QuickActionType quickActionType)
        {
            QuickActionSelected(new QuickActionsMenuItemSelectedMessage(this, quickActionType));
        }

        /// <summary>
        /// Merges the view's base parameters with the extras, and the extras win on a shared key:
        /// base {Zone: A} with extras {Zone: B, Mode: Away} sends {Zone: B, Mode: Away}. A null
        /// from an override is treated as an empty set.
        /// </summary>
        protected void TrackLocationViewEvent(string eventName, Dictionary<string, string> extraParameters = null)
        {
            var parameters = GetLocationViewEventParameters() ?? new Dictionary<string, string>();

            if (extraParameters != null)
            {
                foreach (var parameter in extraParameters)
                    parameters[parameter.Key] = parameter.Value;
            }

            AppAnalyticsService.TrackEvent(eventName, parameters);
        }
    }
}
