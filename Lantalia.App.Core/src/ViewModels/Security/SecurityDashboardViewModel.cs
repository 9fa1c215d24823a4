/*
 * Runs a security dashboard screen. It polls a session heartbeat, the camera list and the alarm
 * panel's status on three System.Threading timers, maps the replies onto bindable properties, and
 * sends arm, partial-arm and disarm commands and camera captures when the user asks. Setting
 * IsActive to true starts the heartbeat timer, fetches cameras and subscribes to mode-selection
 * messages; a successful camera fetch then starts status polling, which only starts while the
 * heartbeat timer exists. StopPolling disposes all three timers and runs on hiding, on an invalid
 * session and on several server errors. Two static flags and a static camera list are shared by
 * every instance, guarding against overlapping status fetches, overlapping camera fetches and
 * commands sent during a capture.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Honeywell.AppAnalyticsService;
using Honeywell.DataServices.Common.Facades.Models;
using Honeywell.DataServices.Tc.Facade.Models.Cameras.Models;
using Honeywell.DataServices.Tc.Facade.Models.SecurityStatus.Request;
using LocalNotifications.Plugin;
using MvvmCross.Core.ViewModels;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Platform;
using Newtonsoft.Json;
using Jallavik.LocalDataStore;
using Jallavik.Plugin.Logger;
using Jallavik.Plugins.Hud;
using Jallavik.Plugins.KeepAwake;
using Lantalia.App.Config;
using Lantalia.App.Core.Enums;
using Lantalia.App.Core.Messages;
using static Lantalia.App.Core.Messages.ViewUpdateMessages;
using Lantalia.App.Core.Models;
using Lantalia.App.Core.Resources.LocalStrings;
using static Lantalia.App.Core.Resources.TrackingParams;
using Lantalia.App.Core.Services;
using Lantalia.DataServices.Facades.Interfaces;
using Lantalia.DataServices.Facades.Models.Enums;
using Honeywell.DataServices.Tc.Facade.Models.SecurityStatus.Response;
using Lantalia.DataServices.Facades.Models.RequestResponses.App;
using ErrorCode = Honeywell.DataServices.Common.Facades.Models.ErrorCode;
using Lantalia.DataServices.Facades.Models.Models;
using SecurityAlarmStatus = Honeywell.DataServices.Tc.Facade.Models.SecurityStatus.Response.SecurityAlarmStatus;

namespace Lantalia.App.Core.ViewModels.Security
{
    /// <summary>
    /// Every facade call returns a response whose Status is Success or Error. On Error the code
    /// reads ErrorResponse[0].Code and branches on it: AccessTokenExpired invalidates the location
    /// session and asks for the PIN again through ParentViewModel, InputInvalid shows a busy
    /// message, Error shows a timeout message, and other codes are logged and shown as a generic
    /// failure.
    /// </summary>
    public class SecurityDashboardViewModel : BaseAuthenticationViewModel
    {
        #region Private Variables
        /// <summary>
        /// Shown by LastActivityString when no camera has a last activity date; it has the same
        /// layout as the "dd/MM/yyyy | HH:mm:ss" pattern used there.
        /// </summary>
        const string _lastActivityStringBlank = "--/--/---- | --:--:--";
        readonly ISecurityLinkFacade _securityLinkFacade;
        readonly ISecurityCamerasFacade _securityCameraFacade;
        readonly ISecuritySystemStatusFacade _securitySystemStatusFacade;
        readonly IQuickActionsFacade _quickActionsFacade;
        readonly IKeepAwakePlugin _keepAwakePlugin;
        readonly ILocalNotifier _localNotifier;

        /// <summary>
        /// Held so the subscription can be removed later and so SubscribeToMessages never
        /// subscribes twice; MvvmCross messenger subscriptions are weak by default, so keeping the
        /// token also keeps the subscription alive.
        /// </summary>
        MvxSubscriptionToken _systemModeSelectedToken;
        /// <summary>
        /// Written by SystemStatusSelected for each outcome of a mode command and read when the HUD
        /// is dismissed.
        /// </summary>
        DismissType _dismissType;
        string _dismissText;
        /// <summary>
        /// True until the first successful status fetch or until repeated failures bring up the
        /// refresh button; while true, failed status fetches are counted in _cameraCallCount.
        /// </summary>
        bool _isInitialCall;
        /// <summary>
        /// Counts failed system status fetches made while _isInitialCall is true; reset to 0 when
        /// the refresh button appears.
        /// </summary>
        int _cameraCallCount;
        /// <summary>
        /// Set by RefreshClickCommand so the next failed status fetch shows the refresh button at
        /// once instead of retrying; cleared when the button shows or when the panel reports
        /// Unavailable.
        /// </summary>
        bool _refreshButtonClicked;
        /// <summary>
        /// Timer callbacks run on thread-pool threads. Each timer field is null whenever that timer
        /// is not running, and each creator checks for null first, so an instance never holds two
        /// timers of the same kind.
        /// </summary>
        Timer _systemStatusTimer;
        Timer _cameraTimer;
        Timer _heartBeatTimer;
        bool _hasPartialArmMode;
        /// <summary>
        /// Counts retries of GetSystemModes after a failure; once it reaches 3 the error text shows
        /// and it resets to 0.
        /// </summary>
        int _getSystemModeCount;
        /// <summary>
        /// Set once GetSystemModes succeeds; RefreshClickCommand fetches the modes again only while
        /// this is false.
        /// </summary>
        bool _hasSystemModes;
        /// <summary>
        /// Keeps error alerts from stacking: set before an alert shows, and in SetupCameras cleared
        /// again through UpdateAlertVisibleStatus once the user closes it.
        /// </summary>
        bool _hasErrorAlertVisible;
        /// <summary>
        /// Replaced on every status fetch, so CancelNetworkRequest cancels only the most recent
        /// one.
        /// </summary>
        CancellationTokenSource _cts;
        SecurityViewModel _parentViewModel;
        MvxCommand _reloadCommand;
        bool _isActive;
        string _systemModeText;
        bool _hasCameraAttached;
        List<SecuritySystemModeModel> _securityModeTypes;
        SystemStatus _currentSystemStatus;
        bool _hasSystemStatus;
        bool _showRefreshButton;
        bool _isLoading;
        bool _isRefreshing;
        bool _shouldRefresh;
        /// <summary>
        /// Copy of _cameras kept in a static field by the Cameras setter, so the static
        /// CheckIfCapturing sees the list last assigned by any instance.
        /// </summary>
        static List<WrappedCameraViewModel> _camerasStatic;
        List<WrappedCameraViewModel> _cameras;
        bool _hasLostCommunicationAlerts;
        bool _isHudDisplayed;
        #endregion

        #region Public Variables

        /// <summary>
        /// Shared by all instances. IsRetrievingSystemStatus makes a second status fetch skip while
        /// one runs and makes CaptureCamera refuse; IsGettingCameraInfo makes SetupCameras skip
        /// while a camera fetch is in progress.
        /// </summary>
        public static bool IsRetrievingSystemStatus { get; set; }
        public static bool IsGettingCameraInfo { get; set; }

        /// <summary>
        /// Setting it also stores the value in LocationSettings and marks it as set there.
        /// GetSystemModes only ever sets it to true.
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

        /// <summary>
        /// Polling schedule: the first tick of each timer runs at once unless an initial delay is
        /// asked for; heartbeat and camera ticks then repeat every 10 seconds, status ticks every
        /// 20 seconds.
        /// </summary>
        readonly TimeSpan _firstPollingDelay = TimeSpan.FromMilliseconds(0);
        readonly TimeSpan _subsequentPollingDelay = TimeSpan.FromSeconds(10);
        readonly TimeSpan _subsequentSystemStatusPollingDelay = TimeSpan.FromSeconds(20);
        #endregion

        /// <summary>
        /// Starts in the loading state and with _isInitialCall true so early status failures are
        /// counted. No polling starts here; it starts when the view becomes active. SetupDemoData
        /// runs last and only acts in demo mode.
        /// </summary>
        public SecurityDashboardViewModel(IBaseIoCContainer baseIoCContainer, ISecurityCamerasFacade securityCamerasFacade, ISecuritySystemStatusFacade securitySystemStatusFacade,
            ISecurityLinkFacade securityLinkFacade, IQuickActionsFacade quickActionsFacade, IKeepAwakePlugin keepAwakePlugin, ILocalNotifier localNotifier)
            : base(baseIoCContainer)
        {
            _securityCameraFacade = securityCamerasFacade;
            _securitySystemStatusFacade = securitySystemStatusFacade;
            _securityLinkFacade = securityLinkFacade;
            _quickActionsFacade = quickActionsFacade;
            _keepAwakePlugin = keepAwakePlugin;
            _localNotifier = localNotifier;
            IsLoading = true;
            _isInitialCall = true;
            SetupDemoData();
        }


        /// <summary>
        /// Returns false when no camera list has been assigned yet, otherwise true if any camera in
        /// the last assigned list is capturing. Camera fetches and mode commands check it so they
        /// hold off while a capture runs.
        /// </summary>
        public static bool CheckIfCapturing()
        {
            bool isCapturing = false;
            if (_camerasStatic != null)
                isCapturing = _camerasStatic.Any(x => x.Item.IsCapturing);
            return isCapturing;
        }

        #region Smart Connection

        /// <summary>
        /// Runs only when the location has both a temperature control and a security system and the
        /// heating type is StandardElec or StandardGas. On a successful vendor data fetch it stores
        /// every location's data; then, for the current location, a config marked as seen has its
        /// flag and any saved Smart Connections copied into LocationSettings, and a missing config
        /// prompts the user, whose answer writes the seen flag back. A config that exists but is
        /// not marked as seen changes nothing.
        /// </summary>
        public async Task SetupSmartConnection()
        {
            //If we have a temperature control system and a security control system        
            if (LocationSettings.HasTempControlSystem && LocationSettings.HasSecuritySystem)
            {
                // If we have standard gas or elec
                if (LocationSettings.HeatingSystemType == HeatingSystemType.StandardElec ||
                LocationSettings.HeatingSystemType == HeatingSystemType.StandardGas)
                {
                    //Get data from vendor table
                    var vendorDataRequest = new SmartConnectionVendorDataRequest();
                    vendorDataRequest.UserId = CoreConfigSettings.UserId;
                    vendorDataRequest.AccessToken = CoreConfigSettings.AccessTokenInMemory;
                    vendorDataRequest.RefreshToken = LocalDataStore.GetCurrentRefreshToken();
                    var response = await _securityLinkFacade.GetSmartConnectionUserData(vendorDataRequest);
                    if (response.Status == ResponseStatus.Success)
                    {
                        // Stored for UpdateVendorData, which edits this list and sends it back
                        // whole.
                        LocationSettings.AllLocationsVendorData = response.Content.Locations;
                        var location = response.Content.Locations.FirstOrDefault(x => x.LocationId == LocationSettings.CurrentLocationID);
                        if (location != null)
                        {
                            if (location.Config != null)
                            {
                                if (location.Config.SeenSmartConnectionInfo)
                                {
                                    LocationSettings.HasSeenSmartConnectionScreen = location.Config.SeenSmartConnectionInfo;
                                    if (location.Config.SmartConnections != null)
                                        LocationSettings.SmartConnections = location.Config.SmartConnections;
                                }
                            }
                            else
                            {
                                // OK runs ShowSmartConnectionSettings and Cancel runs
                                // DeclineSmartConnection; both end in UpdateVendorData.
                                Alert.ShowOkCancel(LocalStrings.SmartConnectionIntroTitle, LocalStrings.SmartConnectionIntroDescription, ShowSmartConnectionSettings, DeclineSmartConnection);
                            }
                        }
                    }
                }              
            }           
        }

        /// <summary>
        /// Marks the intro as seen, writes that back to the server, then sets the parent tab bar's
        /// NavigateToSettings flag.
        /// </summary>
        void ShowSmartConnectionSettings()
        {
            LocationSettings.HasSeenSmartConnectionScreen = true;
            UpdateVendorData();       
            ParentViewModel.TabbarParent.NavigateToSettings = true;
        }

        void DeclineSmartConnection()
        {
            LocationSettings.HasSeenSmartConnectionScreen = true;
            UpdateVendorData();
        }

        /// <summary>
        /// Relies on AllLocationsVendorData having been filled by SetupSmartConnection. It replaces
        /// the current location's config with seen = true and no connections, then sends the full
        /// location list so the other locations keep the data fetched earlier. Being async void,
        /// callers do not wait for it and the server's reply is not read.
        /// </summary>
        async void UpdateVendorData()
        {
            var locationVendorData = LocationSettings.AllLocationsVendorData;
            var location = locationVendorData.FirstOrDefault(x => x.LocationId == LocationSettings.CurrentLocationID);
            location.Config = new SmartConnectionConfig {SeenSmartConnectionInfo = true, SmartConnections = null};
            var vendorDataRequest = new UpdateSmartConnectionVendorDataRequest();
            vendorDataRequest.UserId = CoreConfigSettings.UserId;
            vendorDataRequest.AccessToken = CoreConfigSettings.AccessTokenInMemory;
            vendorDataRequest.RefreshToken = LocalDataStore.GetCurrentRefreshToken();
            vendorDataRequest.Locations = locationVendorData;
            await _securityLinkFacade.UpdateSmartConnectionUserData(vendorDataRequest);
        }

        #endregion

        /// <summary>
        /// Only in demo mode: stores a fixed set of security credentials and a session token for
        /// the current location, registers that token with the session manager, and asks the
        /// activity feed to load.
        /// </summary>
        void SetupDemoData()
        {
            if (DemoDetector.IsDemoActive())
            {
                LocalDataStore.StoreUserSecurityCredentials(
                    LocationSettings.CurrentLocationID,
                    "5",
                    "demouser",
                    "demo.user@mail.example",
                    "<DEMO_PASSWORD>",
                    "0",
                    "2",
                    "23000B02000010010SJE",
                    "<DEMO_SECURITY_TOKEN>",
                    "",
                    "");
                SecuritySessionManagerService.Instance.AddLocationSecurityToken(LocationSettings.CurrentLocationID, "<DEMO_SECURITY_TOKEN>");
                MvxMessenger.Publish<LoadSecurityActivityFeedMessage>(new LoadSecurityActivityFeedMessage(this));
            }
        }

        public string RefreshLabelText => LocalStrings.GenericTryAgain.ToUpper();

        /// <summary>
        /// Creates the heartbeat timer once; it fires at once and then every 10 seconds into
        /// CheckSystemHeartBeatStatus. PollForSystemStatus depends on this timer existing.
        /// </summary>
        public void PollForHeartBeatStatus()
        {
            if (_heartBeatTimer == null)
            {
                _heartBeatTimer = new Timer(CheckSystemHeartBeatStatus, this, _firstPollingDelay, _subsequentPollingDelay);
            }
        }

        /// <summary>
        /// When initialDelay is true the first poll waits the full 20 seconds. It is used after a
        /// successful status fetch, where an immediate repeat would be redundant. Nothing starts
        /// while polling is stopped (no heartbeat), so a fetch that ends after StopPolling leaves
        /// it stopped until the dashboard shows again.
        /// </summary>
        public void PollForSystemStatus(bool initialDelay = false)
        {
            // Requires the heartbeat timer, so status polling never starts before
            // PollForHeartBeatStatus or after StopPolling.
            if (_systemStatusTimer == null && _heartBeatTimer != null)
            {
                _systemStatusTimer = new Timer(TimerUpdateSystemStatus, this, initialDelay ? _subsequentSystemStatusPollingDelay : _firstPollingDelay, _subsequentSystemStatusPollingDelay);
            }
        }

        /// <summary>
        /// Creates the camera timer once; each tick calls SetupCameras every 10 seconds, the first
        /// one after 10 seconds when initialDelay is true and at once otherwise.
        /// </summary>
        public void PollForCameraInfo(bool initialDelay = false)
        {
            if (_cameraTimer == null)
            {
                _cameraTimer = new Timer(SetupCameras, this, initialDelay ? _subsequentPollingDelay : _firstPollingDelay, _subsequentPollingDelay);
            }
        }

        public void SubscribeToMessages()
        {
            // SubscribeOnMainThread delivers SystemStatusSelected on the UI thread, so it can show
            // alerts and the HUD directly.
            if (_systemModeSelectedToken == null)
                _systemModeSelectedToken = MvxMessenger.SubscribeOnMainThread<SecuritySystemModeItemSelectedMessage>(SystemStatusSelected);
        }

        /// <summary>
        /// Removes the mode-selection subscription when one exists, then closes this view model
        /// through the navigation service in every case.
        /// </summary>
        public void UnsubscribeToMessages()
        {
            if (_systemModeSelectedToken != null && MvxMessenger.HasSubscriptionsFor<SecuritySystemModeItemSelectedMessage>())
            {
                MvxMessenger.Unsubscribe<SecuritySystemModeItemSelectedMessage>(_systemModeSelectedToken);
                _systemModeSelectedToken = null;
            }

            NavigationService.Close(this);
        }

        public void ShowActivityFeedView()
        {
            Logger.Trace("ShowActivityFeed");
            NavigationService.Navigate<RightMenuViewModel>();
        }

        /// <summary>
        /// Fetches the camera list and rebuilds Cameras; it runs when the dashboard shows, from
        /// ReloadCommand, and as the camera timer callback. An invalid session stops all polling.
        /// The fetch is skipped while another camera fetch runs or a camera is capturing, and the
        /// capture check repeats after the await because a capture may start during the request, in
        /// which case the reply is dropped. A successful fetch also starts status polling.
        /// </summary>
        public async void SetupCameras(object state = null)
        {
            string locationId = LocationSettings.CurrentLocationID;
            if (!SecuritySessionManagerService.Instance.IsSessionValid(locationId))
            {
                StopPolling();
                return;
            }

            if (!IsGettingCameraInfo && !CheckIfCapturing())
            {
                IsGettingCameraInfo = true;
                var request = new Honeywell.DataServices.Tc.Facade.Models.Cameras.Request.CamerasRequest();
                // The request carries the location's security token; the body carries the app's
                // own access and refresh tokens, the user id, and the security system id as
                // LocationId.
                request.AccessToken = CoreConfigSettings.CurrentLocationSecurityAccessTokenInMemory;

                var body = new SettingsBaseRequest();
                body.AccessToken = CoreConfigSettings.AccessTokenInMemory;
                body.RefreshToken = LocalDataStore.GetCurrentRefreshToken();
                body.LocationId = LocationSettings.SecuritySystemId;
                body.UserId = CoreConfigSettings.UserId;

                NetworkActivityIndicatorManager.Instance.ShowiOSNetworkActivity(this, true);
                var response = await _securityCameraFacade.GetCameras(request, body);
                NetworkActivityIndicatorManager.Instance.ShowiOSNetworkActivity(this, false);
                // The loading and refresh indicators clear on any reply, including one that is
                // then dropped.
                IsLoading = false;
                IsRefreshing = false;
                if (!CheckIfCapturing())
                {
                    if (response.Status == ResponseStatus.Success)
                    {
                        // Cleared before the list is built so a later tick or refresh can fetch
                        // again.
                        IsGettingCameraInfo = false;
                        // Status polling starts only after a successful camera fetch; this is a
                        // no-op if the status timer already runs or the heartbeat timer does not.
                        PollForSystemStatus();
                        Cameras = response.Content.Cameras
                                          .Select(camera =>
                                          {
                                              var cameraViewModel = Mvx.IocConstruct<CameraViewModel>();
                                              cameraViewModel.Id = camera.Id;
                                              cameraViewModel.Serial = camera.SerialId;
                                              cameraViewModel.Name = camera.Name;
                                              // Each camera image is written to the recordings
                                              // cache, and the view model keeps only the local
                                              // path.
                                              cameraViewModel.LocalImagePath = CacheImageAndGetPath(camera.ImageName, camera.Image);
                                              cameraViewModel.LastActivity = camera.LastActivityDate;
                                              cameraViewModel.IsEnabled = true;
                                              cameraViewModel.ImageName = camera.ImageName;
                                              cameraViewModel.ImageGeneratedByAlert = camera.ImageGeneratedByAlert;
                                              return new WrappedCameraViewModel(cameraViewModel, this);
                                          }).ToList();
                        HasCamerasAttached = Cameras.Count > 0;
                    }

                    if (response.Status == ResponseStatus.Error)
                    {
                        IsGettingCameraInfo = false;

                        // Only the first error entry decides the branch.
                        switch (response.ErrorResponse[0].Code)
                        {
                            case ErrorCode.AccessTokenExpired:
                                SecuritySessionManagerService.Instance.InvalidateSession(locationId);
                                // All three timers stop before the PIN prompt, so no poll runs
                                // with the expired token.
                                StopPolling();
                                ParentViewModel.ReauthenticatePin();
                                break;
                            case ErrorCode.Error:
                                {
                                    // Only camera polling stops here; heartbeat and status polling
                                    // keep running.
                                    if (_cameraTimer != null)
                                    {
                                        _cameraTimer.Dispose();
                                        _cameraTimer = null;
                                    }

                                    // Shows at most one timeout alert at a time; the flag clears
                                    // once the user closes it.
                                    if (!_hasErrorAlertVisible)
                                    {
                                        _hasErrorAlertVisible = true;
                                        await AlertService.ShowAsync(LocalStrings.GenericServerErrorMessageTitle, LocalStrings.GenericServiceTimeOutMessage, LocalStrings.GenericOK);
                                        UpdateAlertVisibleStatus();
                                    }
                                    break;
                                }
                            case ErrorCode.InputInvalid:
                                // Stops every timer before the busy message. Heartbeat polling
                                // restarts only through PollForHeartBeatStatus, which
                                // DashboardVisibility(true) calls, and status polling needs that
                                // heartbeat.
                                StopPolling();
                                await AlertService.ShowAsync(LocalStrings.SecurityCommandBusyTitle, LocalStrings.SecurityCommandBusyMessage, LocalStrings.GenericOK);
                                break;
                            case ErrorCode.ModelNotSupported:
                                {
                                    // Treated as a system without cameras: the list is set to an
                                    // empty list rather than left null.
                                    Cameras = new List<WrappedCameraViewModel>();
                                    HasCamerasAttached = false;
                                    break;
                                }

                            default:
                                {
                                    if (_cameraTimer != null)
                                    {
                                        _cameraTimer.Dispose();
                                        _cameraTimer = null;
                                    }

                                    Mvx.Error("\n\n\nUnhandled Error in SetupCameras() with message : {0}\n\n\n", response.ErrorResponse[0].Code);
                                    if (!_hasErrorAlertVisible)
                                    {
                                        _hasErrorAlertVisible = true;
                                        await AlertService.ShowAsync(LocalStrings.GenericServerErrorMessageTitle, LocalStrings.GenericServerErrorMessage, LocalStrings.GenericOK);
                                        UpdateAlertVisibleStatus();
                                    }
                                    break;
                                }
                        }
                    }
                }

                // Only platforms that register IIsAndroidService get a CamerasUpdateMessage; it is
                // sent after each completed fetch whatever the outcome, including a dropped one.
                if (Mvx.CanResolve<IIsAndroidService>())
                    MvxMessenger.Publish(new CamerasUpdateMessage(this));
            }
        }

        void UpdateAlertVisibleStatus()
        {
            _hasErrorAlertVisible = false;
        }

        /// <summary>
        /// Handles a mode button press on the UI thread. It refuses with an alert while a camera
        /// captures, silently ignores the mode already active, shows the lost-communication alert
        /// through CommandIsEnabled, and returns on an invalid session. Otherwise it shows the HUD,
        /// sets the retrieving text and sends the command, then reports the outcome to analytics.
        /// </summary>
        async void SystemStatusSelected(SecuritySystemModeItemSelectedMessage obj)
        {
            string locationId = LocationSettings.CurrentLocationID;
            if (CheckIfCapturing())
            {
                await AlertService.ShowAsync(LocalStrings.SecurityCommandBusyCameraCaptureTitle, LocalStrings.SecurityCameraCaptureBusyMessage, LocalStrings.GenericOK);
                return;
            }

            // Pressing the mode that is already current counts as failed and returns with no
            // message and no request.
            var hasFailed = obj.SystemModeType == CurrentSystemStatus;
            if (!hasFailed)
                hasFailed = !await CommandIsEnabled();

            if (hasFailed || !SecuritySessionManagerService.Instance.IsSessionValid(locationId))
            {
                // A capture may have started during the await in CommandIsEnabled, so the capture
                // check is repeated before returning.
                if (CheckIfCapturing())
                {
                    await AlertService.ShowAsync(LocalStrings.SecurityCommandBusyCameraCaptureTitle, LocalStrings.SecurityCameraCaptureBusyMessage, LocalStrings.GenericOK);
                }
                return;
            }

            // Example: PartiallyArmed maps to "partialArm". A mode outside the three cases, such
            // as Unknown, keeps "status", which is still sent and then skips ApplySmartConnection.
            string command = "status";

            switch (obj.SystemModeType)
            {
                case SystemStatus.Armed:
                    command = "arm";
                    break;
                case SystemStatus.PartiallyArmed:
                    command = "partialArm";
                    break;
                case SystemStatus.Disarmed:
                    command = "disarm";
                    break;
            }

            IsHudDisplayed = true;
            // Hides the current status until the next fetch fills it again.
            HasSystemStatus = false;
            SystemModeText = LocalStrings.SecurityRetrievingSystemModeText.ToUpper();

            var putBody = new SystemStatusRequest();
            putBody.AccessToken = CoreConfigSettings.CurrentLocationSecurityAccessTokenInMemory;
            putBody.Command = command;

            var result = await _securitySystemStatusFacade.PutSecuritySystemStatus(putBody);

            if (result.Status == ResponseStatus.Success)
            {
                _dismissType = DismissType.Success;
                _dismissText = LocalStrings.GenericSuccess;
                IsHudDisplayed = false;
                // Cancels any status fetch still in flight so its older result is not applied,
                // then UpdateSystemStatus asks for a fresh fetch.
                CancelNetworkRequest();
                UpdateSystemStatus();

                // Only real mode changes can trigger a Smart Connection; "status" does not.
                switch (command)
                {
                    case "arm":
                    case "partialArm":
                    case "disarm":
                        ApplySmartConnection(command);
                        break;
                }

                OnSystemStatusCommandFinished(command, result.Status, null, true);
            }

            if (result.Status == ResponseStatus.Error)
            {
                switch (result.ErrorResponse[0].Code)
                {
                    case ErrorCode.Error:
                        _dismissType = DismissType.Error;
                        _dismissText = LocalStrings.GenericFailed;
                        IsHudDisplayed = false;
                        await AlertService.ShowAsync(LocalStrings.GenericServerErrorMessageTitle, LocalStrings.GenericServiceTimeOutMessage, LocalStrings.GenericOK);
                        break;
                    case ErrorCode.InputInvalid:
                        _dismissType = DismissType.Error;
                        _dismissText = LocalStrings.GenericFailed;
                        IsHudDisplayed = false;
                        await AlertService.ShowAsync(LocalStrings.SecurityCommandBusyTitle, LocalStrings.SecurityCommandBusyMessage, LocalStrings.GenericOK);
                        break;
                    // The HUD is dismissed as failed before asking for the PIN.
                    case ErrorCode.AccessTokenExpired:
                        _dismissType = DismissType.Error;
                        _dismissText = LocalStrings.GenericFailed;
                        IsHudDisplayed = false;
                        SecuritySessionManagerService.Instance.InvalidateSession(locationId);
                        ParentViewModel.ReauthenticatePin();
                        break;
                    default:
                        // Every failure branch sets _dismissType to Error.
                        _dismissType = DismissType.Error;
                        _dismissText = LocalStrings.GenericFailed;
                        IsHudDisplayed = false;
                        Mvx.Error("\n\n\nUnhandled Error in SystemStatusSelected() with message : {0}\n\n\n", result.ErrorResponse[0].Code);
                        await AlertService.ShowAsync(LocalStrings.SecurityModeErrorTitle, LocalStrings.SecurityModeErrorMessage, LocalStrings.GenericOK);
                        break;
                }

                // The ?. guard yields a null error code for analytics when ErrorResponse is null
                // or empty.
                OnSystemStatusCommandFinished(command, result.Status, result.ErrorResponse?.Any() == true ? result.ErrorResponse[0].Code : (ErrorCode?) null, false);
            }
        }

        /// <summary>
        /// Finds a saved Smart Connection for the finished command by adding "ed": "arm" becomes
        /// "armed", "partialArm" becomes "partialArmed", "disarm" becomes "disarmed". The first
        /// dictionary holding that key is used; its value becomes a QuickActionType sent as a
        /// permanent quick action for the system device. The outcome is only logged, and as async
        /// void the caller continues without waiting.
        /// </summary>
        async void ApplySmartConnection(string command)
        {
            if (LocationSettings.SmartConnections != null)
            {
                var matchedCommand = command + "ed";
                var smartConnection = LocationSettings.SmartConnections.FirstOrDefault(x => x.ContainsKey(matchedCommand));
                // Parsing ignores case. A value that matches no QuickActionType is skipped.
                if (smartConnection != null && Enum.TryParse(smartConnection[matchedCommand], true, out QuickActionType quickAction))
                {
                    var smartConnectionBody = new QuickActionRequestPutBySystemId();
                    smartConnectionBody.AccessToken = CoreConfigSettings.AccessTokenInMemory;
                    smartConnectionBody.RefreshToken = LocalDataStore.GetCurrentRefreshToken();
                    smartConnectionBody.SystemId = LocationSettings.SystemDeviceId;
                    smartConnectionBody.QuickAction = quickAction;
                    smartConnectionBody.Permanent = true;
                    var smartConnectionResponse = await _quickActionsFacade.PutQuickActionByLocationId(smartConnectionBody);
                    if (smartConnectionResponse.Status == ResponseStatus.Success)
                    {
                        Logger.Trace("Smart Connection Success");
                    }
                    else
                    {
                        Logger.Trace("Smart Connection Failure");
                    }
                }
            }
        }

        /// <summary>
        /// Sends the ResetAll quick action as permanent for the system device; the result is only
        /// logged.
        /// </summary>
        async void ResetSmartConnection()
        {
            var smartConnectionBody = new QuickActionRequestPutBySystemId();
            smartConnectionBody.AccessToken = CoreConfigSettings.AccessTokenInMemory;
            smartConnectionBody.RefreshToken = LocalDataStore.GetCurrentRefreshToken();
            smartConnectionBody.SystemId = LocationSettings.SystemDeviceId;
            smartConnectionBody.QuickAction = QuickActionType.ResetAll;
            smartConnectionBody.Permanent = true;
            var smartConnectionResponse = await _quickActionsFacade.PutQuickActionByLocationId(smartConnectionBody);
            if (smartConnectionResponse.Status == ResponseStatus.Success)
            {
                Logger.Trace("Smart Connection Success");
            }
            else
            {
                Logger.Trace("Smart Connection Failure");
            }
        }
        /// <summary>
        /// Writes the bytes to the recordings cache under the given name and returns the local path
        /// the cache reports for that name.
        /// </summary>
        string CacheImageAndGetPath(string name, byte[] image)
        {
            RecordingsCacheService.SavePicture(name, image);
            string localImagePath = RecordingsCacheService.GetPicturePathByName(name);
            return localImagePath;
        }

        /// <summary>
        /// Logs each camera's last activity date and clears IsGettingCameraInfo as soon as any
        /// camera has one.
        /// </summary>
        void SetupLatestActivity()
        {
            var dates = new List<DateTime?>();

            foreach (WrappedCameraViewModel cam in Cameras)
            {
                if (cam.Item.LastActivity != null)
                {
                    Logger.Trace($"SecurityDashBoard - SetupLatestActivity - cam.LastActivity : {cam.Item.LastActivity.Value}");
                    dates.Add(cam.Item.LastActivity);
                    IsGettingCameraInfo = false;
                }
            }
        }

        #region Properties
        public SecurityViewModel ParentViewModel
        {
            get => _parentViewModel;
            set => SetProperty(ref _parentViewModel, value);
        }

        public MvxCommand ReloadCommand
        {
            // Created on first access and reused afterwards, so every binding gets the same
            // command instance.
            get { return _reloadCommand ?? (_reloadCommand = new MvxCommand(ExecuteReloadCommand)); }
        }

        /// <summary>
        /// Ignores presses while a refresh is in progress; SetupCameras clears IsRefreshing once a
        /// camera fetch gets a reply.
        /// </summary>
        void ExecuteReloadCommand()
        {
            if (!IsRefreshing)
            {
                TrackSecurityDashboardViewEvent("Refresh Cameras");
                IsRefreshing = true;
                SetupCameras();
            }
        }

        /// <summary>
        /// Bound to the view's visibility. Setting the same value again does nothing, so polling
        /// starts and stops only on a real change; becoming active resets the indicators to loading
        /// before DashboardVisibility starts polling.
        /// </summary>
        public bool IsActive
        {
            get { return _isActive; }
            set
            {
                if (_isActive == value)
                {
                    return;
                }

                _isActive = value;
                RaisePropertyChanged(() => IsActive);

                if (_isActive)
                {
                    IsLoading = true;
                    IsRefreshing = false;
                }

                DashboardVisibility(_isActive);
            }
        }

        public string SystemModeText
        {
            get { return _systemModeText; }
            set => SetProperty(ref _systemModeText, value);
        }

        public bool HasCamerasAttached
        {
            get { return _hasCameraAttached; }
            set => SetProperty(ref _hasCameraAttached, value);
        }

        /// <summary>
        /// Also raises NumberOfColumns, because the column count is the size of this list.
        /// </summary>
        public List<SecuritySystemModeModel> SecurityModeTypes
        {
            get => _securityModeTypes;
            set
            {
                _securityModeTypes = value;
                RaisePropertyChanged(() => SecurityModeTypes);
                RaisePropertyChanged(() => NumberOfColumns);
            }
        }

        public SystemStatus CurrentSystemStatus
        {

            get => _currentSystemStatus;
            set => SetProperty(ref _currentSystemStatus, value);
        }

        public bool HasSystemStatus
        {

            get => _hasSystemStatus;
            set => SetProperty(ref _hasSystemStatus, value);
        }

        public bool ShowRefreshButton
        {

            get => _showRefreshButton;
            set => SetProperty(ref _showRefreshButton, value);
        }

        public bool IsLoading
        {
            get => _isLoading;
            set => SetProperty(ref _isLoading, value);
        }

        public bool IsRefreshing
        {
            get => _isRefreshing;
            set => SetProperty(ref _isRefreshing, value);
        }

        public bool ShouldRefresh
        {
            get => _shouldRefresh;
            set => SetProperty(ref _shouldRefresh, value);
        }

        /// <summary>
        /// Also updates the static copy that CheckIfCapturing reads and refreshes
        /// LastActivityString, which is computed from this list.
        /// </summary>
        public List<WrappedCameraViewModel> Cameras
        {
            get => _cameras;
            set
            {
                _cameras = value;
                _camerasStatic = value;
                RaisePropertyChanged(() => Cameras);
                RaisePropertyChanged(() => LastActivityString);
            }
        }

        /// <summary>
        /// Raises a change on every set, even for the same value. CheckSystemHeartBeatStatus sets
        /// it from the timer thread on each heartbeat; setting it to true also cancels any status
        /// fetch in flight.
        /// </summary>
        public bool HasLostCommunicationAlerts
        {
            get => _hasLostCommunicationAlerts;
            set
            {
                _hasLostCommunicationAlerts = value;
                RaisePropertyChanged(() => HasLostCommunicationAlerts);
                if (_hasLostCommunicationAlerts)
                {
                    CancelNetworkRequest();
                }
            }
        }

        /// <summary>
        /// Asks the server which security services the panel supports and sets HasPartialArmMode
        /// when any entry contains "partial" in any case. Does nothing if the session is invalid.
        /// On failure it calls itself straight away, up to three more times: with the count
        /// starting at 0 that is four requests in all, after which the mode text shows the error,
        /// the refresh button appears and the count resets to 0.
        /// </summary>
        public async Task GetSystemModes()
        {
            if (!SecuritySessionManagerService.Instance.IsSessionValid(LocationSettings.CurrentLocationID))
            {
                return;
            }

            var response = await _securitySystemStatusFacade.GetServices(CoreConfigSettings.CurrentLocationSecurityAccessTokenInMemory, true);

            if (response.Status == ResponseStatus.Success)
            {

                if (response.Content.Service.Contains("partial", StringComparer.OrdinalIgnoreCase))
                {
                    HasPartialArmMode = true;
                }

                _hasSystemModes = true;
            }
            else
            {
                if (_getSystemModeCount < 3)
                {
                    _getSystemModeCount++;
                    await GetSystemModes();
                }
                else
                {
                    SystemModeText = LocalStrings.SecurityRetrievingSystemModeErrorText.ToUpper();
                    ShowRefreshButton = true;
                    _getSystemModeCount = 0;
                }
            }
        }

        /// <summary>
        /// Number of mode buttons: 2 when partial arm is hidden, 3 otherwise.
        /// </summary>
        public int NumberOfColumns => SecurityModeTypes.Count;

        public string LostCommWithGatewayEvo => LocalStrings.LostCommWithGatewayEvo;

        public string SecurityCameraLastAllCamerasTitle => LocalStrings.SecurityCameraLastAllCamerasTitle;

        public string SecurityCameraLastActivityTitle => LocalStrings.SecurityCameraLastActivityTitle;
        #endregion

        #region Methods

        /// <summary>
        /// Builds the arm, partial arm and disarm buttons first so the row shows while the
        /// supported modes load, then drops partial arm if GetSystemModes did not report it. It
        /// then runs the Smart Connection check and asks for a status fetch on the main thread.
        /// Each button's IsActive here comes from CurrentSystemStatus at build time; the status
        /// fetch sets the highlight again.
        /// </summary>
        public async void SetupSecurityModeTypes()
        {
            SystemModeText = LocalStrings.SecurityRetrievingSystemModeText.ToUpper();
            HasSystemStatus = false;

            var securityModes = new List<SecuritySystemModeModel>();

            var securityModeArmed = Mvx.IocConstruct<SecuritySystemModeModel>();
            securityModeArmed.SecurityModeType = SystemStatus.Armed;
            securityModeArmed.ShowLeftBorder = false;
            securityModeArmed.Name = LocalStrings.SecurityModeArm;
            securityModeArmed.IsActive = CurrentSystemStatus == SystemStatus.Armed;
            securityModes.Add(securityModeArmed);

            var securityModePartiallyArm = Mvx.IocConstruct<SecuritySystemModeModel>();
            securityModePartiallyArm.SecurityModeType = SystemStatus.PartiallyArmed;
            securityModePartiallyArm.ShowLeftBorder = true;
            securityModePartiallyArm.Name = LocalStrings.SecurityModePartiallyArm;
            securityModePartiallyArm.IsActive = CurrentSystemStatus == SystemStatus.PartiallyArmed;
            securityModes.Add(securityModePartiallyArm);

            var securityModeDisarm = Mvx.IocConstruct<SecuritySystemModeModel>();
            securityModeDisarm.SecurityModeType = SystemStatus.Disarmed;
            securityModeDisarm.ShowLeftBorder = true;
            securityModeDisarm.Name = LocalStrings.SecurityModeDisarm;
            securityModeDisarm.IsActive = CurrentSystemStatus == SystemStatus.Disarmed;
            securityModes.Add(securityModeDisarm);

            SecurityModeTypes = securityModes;

            await GetSystemModes();

            if (!HasPartialArmMode)
            {
                var newModes = securityModes.ToList();
                // Index 1 is the partial arm entry added above. The edit is made on a copy that is
                // then assigned, which raises the change notifications.
                newModes.RemoveAt(1);
                SecurityModeTypes = newModes;
                ShouldRefresh = true;
            }

            await SetupSmartConnection();
            InvokeOnMainThread(UpdateSystemStatus);
        }

        /// <summary>
        /// Rebuilds the buttons from the current status: partial arm is listed only when the system
        /// is not Armed and HasPartialArmMode is true. Example: Armed gives Arm and Disarm;
        /// Disarmed with partial support gives Arm, PartiallyArm and Disarm.
        /// </summary>
        public void UpdateSecurityModeTypes()
        {
            var securityModes = new List<SecuritySystemModeModel>();

            bool showPartiallyArm = CurrentSystemStatus != SystemStatus.Armed;

            var securityModeArmed = Mvx.IocConstruct<SecuritySystemModeModel>();
            securityModeArmed.SecurityModeType = SystemStatus.Armed;
            securityModeArmed.ShowLeftBorder = false;
            securityModeArmed.Name = LocalStrings.SecurityModeArm;
            securityModeArmed.IsActive = CurrentSystemStatus == SystemStatus.Armed;
            securityModes.Add(securityModeArmed);

            if (showPartiallyArm && HasPartialArmMode)
            {
                var securityModePartiallyArm = Mvx.IocConstruct<SecuritySystemModeModel>();
                securityModePartiallyArm.SecurityModeType = SystemStatus.PartiallyArmed;
                securityModePartiallyArm.ShowLeftBorder = true;
                securityModePartiallyArm.Name = LocalStrings.SecurityModePartiallyArm;
                securityModePartiallyArm.IsActive = CurrentSystemStatus == SystemStatus.PartiallyArmed;
                securityModes.Add(securityModePartiallyArm);
            }

            var securityModeDisarm = Mvx.IocConstruct<SecuritySystemModeModel>();
            securityModeDisarm.SecurityModeType = SystemStatus.Disarmed;
            securityModeDisarm.ShowLeftBorder = true;
            securityModeDisarm.Name = LocalStrings.SecurityModeDisarm;
            securityModeDisarm.IsActive = CurrentSystemStatus == SystemStatus.Disarmed;
            securityModes.Add(securityModeDisarm);

            SecurityModeTypes = securityModes;
            ShouldRefresh = true;
        }

        /// <summary>
        /// Fetches one camera by serial and rebuilds Cameras with new view models. The matching
        /// camera takes the new image (cached locally), image name and last activity date;
        /// everything else, and every other camera, is copied from the old items, including the
        /// capturing and enabled flags. On success a local notification with the camera's name is
        /// posted. Unless the session is invalid, it ends by hiding the network indicator and
        /// clearing IsGettingCameraInfo.
        /// </summary>
        public async Task UpdateCamera(string serialId)
        {
            Camera cameraUpdate;
            string locationId = LocationSettings.CurrentLocationID;
            if (!SecuritySessionManagerService.Instance.IsSessionValid(locationId))
            {
                return;
            }
            NetworkActivityIndicatorManager.Instance.ShowiOSNetworkActivity(this, true);

            var request = new Honeywell.DataServices.Tc.Facade.Models.Cameras.Request.CameraRequest();
            request.AccessToken = CoreConfigSettings.CurrentLocationSecurityAccessTokenInMemory;
            request.Serial = serialId;

            var response = await _securityCameraFacade.GetCamera(request);
            IsLoading = false;
            IsRefreshing = false;

            if (response.Status == ResponseStatus.Success)
            {
                cameraUpdate = response.Content.Camera;

                Cameras = Cameras.Select(camera =>
                {
                    var isSameCamera = camera.Item.Serial == serialId;

                    var cameraViewModel = Mvx.IocConstruct<CameraViewModel>();
                    cameraViewModel.Id = camera.Item.Id;
                    cameraViewModel.Serial = camera.Item.Serial;
                    cameraViewModel.Name = camera.Item.Name;
                    cameraViewModel.LocalImagePath = isSameCamera ? CacheImageAndGetPath(cameraUpdate.ImageName, cameraUpdate.Image) : camera.Item.LocalImagePath;
                    cameraViewModel.ImageName = isSameCamera ? cameraUpdate.ImageName : camera.Item.ImageName;
                    cameraViewModel.LastActivity = isSameCamera ? cameraUpdate.LastActivityDate : camera.Item.LastActivity;
                    cameraViewModel.IsEnabled = camera.Item.IsEnabled;
                    cameraViewModel.IsCapturing = camera.Item.IsCapturing;
                    cameraViewModel.ImageGeneratedByAlert = camera.Item.ImageGeneratedByAlert;
                    // Id -1 marks the add-camera cell, which OpenSecurityRecordingsListView leaves
                    // out.
                    cameraViewModel.IsAddCameraCell = camera.Item.Id == -1;
                    // Each new wrapper keeps the original item's Parent.
                    return new WrappedCameraViewModel(cameraViewModel, camera.Parent);
                }).ToList();
                HasCamerasAttached = Cameras.Count > 0;
                PictureCaptured(cameraUpdate.Name);
            }

            if (response.Status == ResponseStatus.Error)
            {
                switch (response.ErrorResponse[0].Code)
                {
                    case ErrorCode.AccessTokenExpired:
                        SecuritySessionManagerService.Instance.InvalidateSession(locationId);
                        ParentViewModel.ReauthenticatePin();
                        break;
                    case ErrorCode.InputInvalid:
                        await AlertService.ShowAsync(LocalStrings.SecurityCommandBusyCameraCaptureTitle, LocalStrings.SecurityCommandBusyCameraCaptureMessage, LocalStrings.GenericOK);
                        break;
                    case ErrorCode.Error:
                        // Skips both the alert and the status refresh when another error alert is
                        // already showing.
                        if (_hasErrorAlertVisible)
                        {
                            break;
                        }
                        _hasErrorAlertVisible = true;
                        await AlertService.ShowAsync(LocalStrings.GenericServerErrorMessageTitle, LocalStrings.GenericServiceTimeOutMessage, LocalStrings.GenericOK);
                        UpdateSystemStatus();
                        break;
                    case ErrorCode.ModelNotSupported:
                        {
                            await AlertService.ShowAsync(LocalStrings.ErrorUpdatingCameraTitle, LocalStrings.ErrorUpdatingCameraMessage, LocalStrings.GenericOK);
                            HasCamerasAttached = false;
                            break;
                        }
                    default:
                        {
                            Mvx.Error("\n\n\nUnhandled Error in UpdateCamera() with message : {0}\n\n\n", response.ErrorResponse[0].Code);
                            if (!_hasErrorAlertVisible)
                            {
                                _hasErrorAlertVisible = true;
                                await AlertService.ShowAsync(LocalStrings.GenericServerErrorMessageTitle, LocalStrings.GenericServerErrorMessage, LocalStrings.GenericOK);
                            }
                            break;
                        }
                }
            }

            if (Mvx.CanResolve<IIsAndroidService>())
                MvxMessenger.Publish(new CamerasUpdateMessage(this));

            NetworkActivityIndicatorManager.Instance.ShowiOSNetworkActivity(this, false, true);
            IsGettingCameraInfo = false;
        }

        public void AddCameraLaunchBrowserAlert()
        {
            Alert.ShowBrowser(ExternalConfigurations.SharedConfig.Instance.WebPortalLink, null);
        }

        /// <summary>
        /// Showing starts the heartbeat, fetches cameras (which then starts status polling),
        /// subscribes to mode selections and asks the session manager to keep this location's
        /// session alive. Hiding stops every timer, unsubscribes and closes this view model.
        /// </summary>
        public void DashboardVisibility(bool isVisible)
        {
            if (isVisible)
            {
                PollForHeartBeatStatus();
                SetupCameras();
                SubscribeToMessages();
                SecuritySessionManagerService.Instance.KeepAliveLocationId = LocationSettings.CurrentLocationID;
                SecuritySessionManagerService.Instance.KeepSessionAliveIfNecessary();
            }
            else
            {
                StopPolling();
                UnsubscribeToMessages();
            }
        }

        /// <summary>
        /// Runs on the heartbeat timer thread. A valid session clears the lost-communication state.
        /// An invalid one sets it, which cancels any status fetch, and then stops every timer
        /// including this one, so the heartbeat stays off until PollForHeartBeatStatus runs again.
        /// </summary>
        void CheckSystemHeartBeatStatus(object state)
        {
            if (SecuritySessionManagerService.Instance.IsSessionValid(LocationSettings.CurrentLocationID))
                HasLostCommunicationAlerts = false;
            else
            {
                HasLostCommunicationAlerts = true;
                StopPolling();
            }
        }

        /// <summary>
        /// Timer ticks do not start their own retry chain; the timer's 20 second period repeats
        /// them.
        /// </summary>
        void TimerUpdateSystemStatus(object state)
        {
            UpdateSystemStatusRetryable(false);
        }

        /// <summary>
        /// When the status timer exists, Change makes it fire now and restart its 20 second period,
        /// so the forced fetch does not add a second one alongside a tick. Without a timer, one
        /// fetch runs that retries every 20 seconds on failure.
        /// </summary>
        void UpdateSystemStatus()
        {
            if (_systemStatusTimer != null)
            {
                _systemStatusTimer.Change(TimeSpan.Zero, _subsequentSystemStatusPollingDelay);
            }
            else
            {
                UpdateSystemStatusRetryable(true);
            }
        }

        /// <summary>
        /// Fetches the panel's alarm status and maps it onto CurrentSystemStatus, SystemModeText
        /// and the highlighted mode button. The static IsRetrievingSystemStatus flag lets only one
        /// fetch run at a time across instances, and the finally block always clears it. An invalid
        /// session stops all polling before any request is made.
        /// </summary>
        async void UpdateSystemStatusRetryable(bool retryOnFailure)
        {
            string locationId = LocationSettings.CurrentLocationID;
            if (!SecuritySessionManagerService.Instance.IsSessionValid(locationId))
            {
                IsRetrievingSystemStatus = false;
                StopPolling();
                return;
            }
            if (!IsRetrievingSystemStatus)
            {
                IsRetrievingSystemStatus = true;

                var getSecuritySystemStatusBody = new SystemStatusRequest
                {
                    AccessToken = CoreConfigSettings.CurrentLocationSecurityAccessTokenInMemory,
                    PanelSerial = CoreConfigSettings.CurrentLocationSecurityPanelSerial,
                    Command = "status"
                };

                NetworkActivityIndicatorManager.Instance.ShowiOSNetworkActivity(this, true);

                try
                {
                    _cts = new CancellationTokenSource();
                    var result = await _securitySystemStatusFacade.GetSecuritySystemStatus(getSecuritySystemStatusBody, _cts.Token);

                    if (result.Status == ResponseStatus.Success)
                    {
                        // Read before the switch so that leaving Armed rebuilds the buttons and
                        // brings partial arm back.
                        var wasArmed = CurrentSystemStatus == SystemStatus.Armed;

                        switch (result.Content.AlarmStatus)
                        {
                            case SecurityAlarmStatus.DisarmedReady:
                                CurrentSystemStatus = SystemStatus.Disarmed;
                                SystemModeText = LocalStrings.SecurityModeDisarm.ToUpper();
                                HasSystemStatus = true;
                                break;

                            case SecurityAlarmStatus.ArmedAway:
                                CurrentSystemStatus = SystemStatus.Armed;
                                SystemModeText = LocalStrings.SecurityModeArm.ToUpper();
                                HasSystemStatus = true;
                                // Rebuilding while Armed hides the partial arm button.
                                UpdateSecurityModeTypes();
                                break;

                            case SecurityAlarmStatus.ArmedStay:
                                CurrentSystemStatus = SystemStatus.PartiallyArmed;
                                SystemModeText = LocalStrings.SecurityModePartiallyArm.ToUpper();
                                HasSystemStatus = true;
                                break;

                            // The panel cannot report its state: shows the error text and the
                            // refresh button, and leaves HasSystemStatus unchanged.
                            case SecurityAlarmStatus.Unavailable:
                                CurrentSystemStatus = SystemStatus.Unknown;
                                ShowRefreshButton = true;
                                _refreshButtonClicked = false;
                                SystemModeText = LocalStrings.SecurityRetrievingSystemModeErrorText.ToUpper();
                                break;
                            default:
                                CurrentSystemStatus = SystemStatus.Unknown;
                                SystemModeText = LocalStrings.SecurityRetrievingSystemModeText.ToUpper();
                                break;
                        }

                        if (wasArmed)
                        {
                            UpdateSecurityModeTypes();
                        }

                        // Clears every highlight, then marks the button for the new status. With
                        // Unknown, or with a status whose button is hidden, such as PartiallyArmed
                        // when partial arm is not listed, nothing is highlighted.
                        foreach (var model in SecurityModeTypes)
                        {
                            model.IsActive = false;
                        }

                        if (CurrentSystemStatus != SystemStatus.Unknown)
                        {
                            var currentSecuritySystemModeModel = SecurityModeTypes.FirstOrDefault(x => x.SecurityModeType == CurrentSystemStatus);
                            if (currentSecuritySystemModeModel != null)
                            {
                                currentSecuritySystemModeModel.IsActive = true;
                            }
                        }

                        // After a one-off fetch this starts 20 second polling; it is a no-op while
                        // the timer already runs or when there is no heartbeat timer.
                        PollForSystemStatus(true);
                        IsRetrievingSystemStatus = false;
                        _isInitialCall = false;
                        NetworkActivityIndicatorManager.Instance.ShowiOSNetworkActivity(this, false);
                    }

                    if (result.Status == ResponseStatus.Error)
                    {
                        IsRetrievingSystemStatus = false;
                        NetworkActivityIndicatorManager.Instance.ShowiOSNetworkActivity(this, false);

                        switch (result.ErrorResponse[0].Code)
                        {
                            case ErrorCode.AccessTokenExpired:
                                SecuritySessionManagerService.Instance.InvalidateSession(locationId);
                                IsRetrievingSystemStatus = false;
                                StopPolling();
                                ParentViewModel.ReauthenticatePin();
                                return;
                            // Cancelled through CancelNetworkRequest; nothing changes on screen.
                            case ErrorCode.PollCancelled:
                                {
                                    IsRetrievingSystemStatus = false;
                                    return;
                                }
                            default:
                                {
                                    // Example on the initial call with no refresh press: the first
                                    // and second failures raise the count to 1 and 2 and retry
                                    // only if retryOnFailure; the third makes it 3, which is over
                                    // 2, so the refresh button and error text appear and status
                                    // polling stops. After a refresh press, the first failure
                                    // shows the button.
                                    if (_isInitialCall)
                                    {
                                        _cameraCallCount++;
                                    }

                                    if ((_isInitialCall && _cameraCallCount > 2) || _refreshButtonClicked)
                                    {
                                        ShowRefreshButton = true;
                                        _isInitialCall = false;
                                        _cameraCallCount = 0;
                                        _refreshButtonClicked = false;
                                        SystemModeText = LocalStrings.SecurityRetrievingSystemModeErrorText.ToUpper();

                                        if (_systemStatusTimer != null)
                                        {
                                            _systemStatusTimer.Dispose();
                                            _systemStatusTimer = null;
                                        }
                                    }
                                    else if (retryOnFailure)
                                    {
                                        // IsRetrievingSystemStatus was cleared above, so the
                                        // repeated call passes the guard. The call is not awaited,
                                        // and the chain repeats every 20 seconds until a fetch
                                        // succeeds, is cancelled, finds the token expired or the
                                        // session invalid, or brings up the refresh button.
                                        await Task.Delay(_subsequentSystemStatusPollingDelay);
                                        UpdateSystemStatusRetryable(retryOnFailure);
                                    }
                                    break;
                                }
                        }
                    }
                }
                catch (OperationCanceledException ex)
                {
                    // A cancellation that surfaces as an exception is only reported to analytics;
                    // the finally block resets the indicator and the flag.
                    AppAnalyticsService.TrackException(ex);
                }
                finally
                {
                    NetworkActivityIndicatorManager.Instance.ShowiOSNetworkActivity(this, false);
                    IsRetrievingSystemStatus = false;
                }
            }
        }

        /// <summary>
        /// Cancels the most recent status fetch; before the first fetch there is nothing to cancel.
        /// </summary>
        void CancelNetworkRequest()
        {
            if (_cts != null)
                _cts.Cancel();
        }

        /// <summary>
        /// Shows the newest non-null LastActivity among the cameras in the "dd/MM/yyyy | HH:mm:ss"
        /// pattern. Example: with two cameras, one without activity and one with a date, that one
        /// date is shown; with no cameras, or none with a date, the dashed blank is returned.
        /// </summary>
        public string LastActivityString
        {
            get
            {
                if (Cameras == null || !Cameras.Any())
                    return _lastActivityStringBlank;

                var lastActivity = Cameras.Where(x => x.Item.LastActivity != null);

                string latestString = _lastActivityStringBlank;

                if (lastActivity.Any())
                    latestString = lastActivity.OrderByDescending(x => x.Item.LastActivity).FirstOrDefault().Item.LastActivity.Value.ToString("dd/MM/yyyy | HH:mm:ss");
                return latestString;
            }
        }

        public bool IsHudDisplayed
        {
            get => _isHudDisplayed;
            set
            {
                _isHudDisplayed = value;
                RaisePropertyChanged(() => IsHudDisplayed);

                if (_isHudDisplayed)
                {
                    // Showing puts up a processing spinner.
                    Hud.Show(LocalStrings.GenericProcessing, HudType.Spinner);
                }
                else
                {
                    // The dismiss label is _dismissText and its look is _dismissType, both set
                    // before this call.
                    Hud.Dismiss(_dismissText, _dismissType);
                }
            }
        }

        /// <summary>
        /// A new command is built on each get. After the communication check it looks up the tapped
        /// item in Cameras by Id: the add-camera cell opens the web portal, and any other camera
        /// opens the recordings list starting at that camera.
        /// </summary>
        public IMvxCommand CameraClickCommand
        {
            get
            {
                return new MvxAsyncCommand<WrappedCameraViewModel>(async (wrappedCamera) =>
                {
                    if (await CommandIsEnabled())
                    {
                        if (Cameras.FirstOrDefault(x => x.Item.Id == wrappedCamera.Item.Id).Item.IsAddCameraCell)
                        {
                            AddCameraLaunchBrowserAlert();
                        }
                        else
                        {
                            OpenSecurityRecordingsListView(wrappedCamera.Item.Id);
                        }
                    }
                });
            }
        }

        /// <summary>
        /// After the communication check it does nothing without cameras, and otherwise opens the
        /// recordings list with -1 as the start camera id.
        /// </summary>
        public IMvxCommand AllCamerasClickCommand
        {
            get
            {
                return new MvxAsyncCommand(async () =>
                {
                    if (await CommandIsEnabled())
                    {
                        if (HasCamerasAttached)
                        {
                            TrackSecurityDashboardViewEvent("All Cameras Selected");
                            OpenSecurityRecordingsListView(-1);
                        }
                    }
                });
            }
        }
        /// <summary>
        /// Passes the real cameras (the Id -1 add cell removed) as JSON through Json.NET, along
        /// with the start camera id and the id of the first capturing camera, or -1 when none is
        /// capturing.
        /// </summary>
        void OpenSecurityRecordingsListView(int startCameraId)
        {
            var parameterToSend = new Dictionary<string, string>
            {
                { "SelectedCameraId", startCameraId.ToString()}
            };

            TrackSecurityDashboardViewEvent("Camera Selected", parameterToSend);

            var camerasList = Cameras.Where(cam => cam.Item.Id != -1).Select(item => item.Item).ToList();

            NavigationService.Navigate<SecurityRecordingsListViewModel>(new SecurityRecordingsListViewModel.Parameters
            {
                StartCameraId = startCameraId,
                CapturingCameraId = Cameras.Any(x => x.Item.IsCapturing) ? Cameras.FirstOrDefault(x => x.Item.IsCapturing).Item.Id : -1,
                SerializedCameras = JsonConvert.SerializeObject(camerasList)
            });
        }

        /// <summary>
        /// Disposes and nulls each timer so the Poll methods can create new ones; timers already
        /// stopped are skipped. A callback already running on a timer thread still finishes after
        /// Dispose.
        /// </summary>
        void StopPolling()
        {
            if (_heartBeatTimer != null)
            {
                _heartBeatTimer.Dispose();
                _heartBeatTimer = null;
            }

            if (_systemStatusTimer != null)
            {
                _systemStatusTimer.Dispose();
                _systemStatusTimer = null;
            }

            if (_cameraTimer != null)
            {
                _cameraTimer.Dispose();
                _cameraTimer = null;
            }
        }

        /// <summary>
        /// After the communication check it marks the refresh as user-driven (see
        /// _refreshButtonClicked), hides the button, resets the status to Unknown with the
        /// retrieving text, loads the supported modes if they never loaded, and asks for a status
        /// fetch.
        /// </summary>
        public IMvxCommand RefreshClickCommand
        {
            get
            {
                return new MvxAsyncCommand(async () =>
                {
                    if (await CommandIsEnabled())
                    {
                        _refreshButtonClicked = true;
                        ShowRefreshButton = false;
                        CurrentSystemStatus = SystemStatus.Unknown;
                        SystemModeText = LocalStrings.SecurityRetrievingSystemModeText.ToUpper();

                        if (!_hasSystemModes)
                        {
                            await GetSystemModes();
                        }

                        UpdateSystemStatus();
                    }
                });
            }
        }

        /// <summary>
        /// Decides whether a capture may start. A tap on the camera already capturing is ignored;
        /// any other camera gets a cannot-capture alert while a capture runs, and a busy alert
        /// while a status fetch is in progress. Each refusal and each start is sent to analytics
        /// with its reason or with the camera's id, serial and name.
        /// </summary>
        public async Task CaptureCamera(CameraViewModel cameraViewModel)
        {
            if (await CommandIsEnabled())
            {
                if (Cameras.Any(x => x.Item.IsCapturing))
                {
                    if (Cameras.FirstOrDefault(x => x.Item.IsCapturing).Item == cameraViewModel)
                    {
                        return;
                    }

                    Dictionary<string, string> parameterToSend = new Dictionary<string, string>
                    {
                        { "AlreadyCapturing", "true" },
                        { "CapturingCameraID", Cameras.FirstOrDefault(x => x.Item.IsCapturing).Item.Id.ToString()}
                    };

                    TrackSecurityDashboardViewEvent("Camera Capture", parameterToSend);

                    await AlertService.ShowAsync(LocalStrings.SecurityCameraCannotCaptureTitle,
                                    LocalStrings.SecurityCameraCannotCaptureInfo,
                                    LocalStrings.GenericOK);
                }
                else if (IsRetrievingSystemStatus)
                {
                    Dictionary<string, string> parameterToSend = new Dictionary<string, string>
                    {
                        { "IsRetrievingSystemStatus", "true" }
                    };

                    TrackSecurityDashboardViewEvent("Camera Capture", parameterToSend);

                    await AlertService.ShowAsync(LocalStrings.SecurityCommandBusyCameraCaptureTitle,
                                    LocalStrings.SecurityCommandBusyCameraCaptureMessage,
                                    LocalStrings.GenericOK);
                }
                else
                {
                    Dictionary<string, string> parameterToSend = new Dictionary<string, string>
                    {
                        { "CameraId", cameraViewModel.Id.ToString()},
                        { "CameraSerial", cameraViewModel.Serial},
                        { "CameraName", cameraViewModel.Name}
                    };

                    TrackSecurityDashboardViewEvent("Camera Capture", parameterToSend);

                    await Capture(cameraViewModel);
                }
            }
        }

        /// <summary>
        /// Runs one capture. Before the request only the chosen camera is marked capturing and
        /// enabled and all others are disabled, which also makes CheckIfCapturing hold off camera
        /// polling and mode commands. Start and end are announced with
        /// CameraCapturingChangedMessage, and ReloadCameraRecordingsMessage follows whatever the
        /// outcome.
        /// </summary>
        public async Task Capture(CameraViewModel cameraViewModel)
        {
            string locationId = LocationSettings.CurrentLocationID;
            foreach (WrappedCameraViewModel cam in Cameras)
            {
                var isThisCamera = cam.Item == cameraViewModel;
                cam.Item.IsCapturing = isThisCamera;
                cam.Item.IsEnabled = isThisCamera;
            }

            MvxMessenger.Publish(new CameraCapturingChangedMessage(this, cameraViewModel.Id, cameraViewModel.Name, isCapturing: true, success: true));

            // Keeps the device awake for the length of the capture; ResetKeepAwake below runs
            // after both outcomes.
            _keepAwakePlugin.SetKeepAwake();

            var result = await cameraViewModel.Capture();

            if (result.Status == ResponseStatus.Success)
            {
                // UpdateCamera replaces every item in Cameras with new view models that copy the
                // capturing flags, so this loop, running over the new items, is what clears the
                // capture state. The add-camera cell is skipped.
                await UpdateCamera(cameraViewModel.Serial);
                foreach (WrappedCameraViewModel cam in Cameras)
                {
                    if (cam.Item.IsAddCameraCell)
                    {
                        continue;
                    }
                    if (cam.Item.Serial.Equals(cameraViewModel.Serial))
                    {
                        // The captured camera's image now comes from this capture rather than from
                        // an alert.
                        cam.Item.ImageGeneratedByAlert = false;
                    }
                    cam.Item.IsCapturing = false;
                    cam.Item.IsEnabled = true;
                }
            }

            if (result.Status == ResponseStatus.Error)
            {
                // On failure every item, the add-camera cell included, is re-enabled before any
                // alert shows.
                foreach (WrappedCameraViewModel cam in Cameras)
                {
                    cam.Item.IsCapturing = false;
                    cam.Item.IsEnabled = true;
                }

                switch (result.ErrorResponse[0].Code)
                {
                    case ErrorCode.InputInvalid:
                        await AlertService.ShowAsync(LocalStrings.SecurityCommandBusyCameraCaptureTitle,
                                     LocalStrings.SecurityCommandBusyCameraCaptureMessage,
                                     LocalStrings.GenericOK);
                        break;
                    case ErrorCode.PollCancelled:
                        Mvx.Error("\n\n\nCapture Polling Cancelled\n\n\n");
                        break;
                    case ErrorCode.Error:
                        await AlertService.ShowAsync(LocalStrings.SecurityCameraCaptureFailedTitle,
                                    LocalStrings.GenericServiceTimeOutMessage,
                                    LocalStrings.GenericOK);
                        break;
                    case ErrorCode.AccessTokenExpired:
                        SecuritySessionManagerService.Instance.InvalidateSession(locationId);
                        ParentViewModel.ReauthenticatePin();
                        break;
                    default:
                        Mvx.Error("\n\n\nUnhandled Error in Capture() with message : {0}\n\n\n", result.ErrorResponse[0].Code);
                        await AlertService.ShowAsync(LocalStrings.SecurityCameraCaptureFailedTitle,
                                                     LocalStrings.SecurityCameraCaptureFailedInfo,
                                                     LocalStrings.GenericOK);
                        break;
                }
            }

            MvxMessenger.Publish(new CameraCapturingChangedMessage(this, cameraViewModel.Id, cameraViewModel.Name, isCapturing: false, success: result.Status == ResponseStatus.Success));

            _keepAwakePlugin.ResetKeepAwake();

            MvxMessenger.Publish(new ReloadCameraRecordingsMessage(this));
        }

        public Task CheckForNewCameraCapture(CameraViewModel cameraViewModel)
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// Returns false while communication is lost, after the user closes the lost-communication
        /// alert; otherwise returns true with no alert.
        /// </summary>
        async Task<bool> CommandIsEnabled()
        {
            if (HasLostCommunicationAlerts)
            {
                await AlertService.ShowAsync(LocalStrings.ActiveFaultGenericLostCommunicationTitle,
                    LocalStrings.SecurityNotificationsCommunicationLostMessage, LocalStrings.GenericOK);
            }

            return !HasLostCommunicationAlerts;
        }

        /// <summary>
        /// Posted on the main thread and due one second from now, with a fixed notification id and
        /// the camera name in the body.
        /// </summary>
        void PictureCaptured(string cameraName)
        {
            InvokeOnMainThread(() =>
            {
                var notification = new LocalNotification
                {
                    Title = LocalStrings.LocalNotificationCaptureCompleteHeader,
                    Text = string.Format(LocalStrings.LocalNotificationCaptureCompleteBody, cameraName),
                    Id = AppConstants.CameraCaptureRecordingNotificationId,
                    NotifyTime = DateTime.Now.AddMilliseconds(1000)
                };

                _localNotifier.Notify(notification);
            });
        }

        /// <summary>
        /// Sends one "System Status" event per command with the command, a success flag, the
        /// response status and the error code, or "None" when there is no code.
        /// </summary>
        void OnSystemStatusCommandFinished(string command, ResponseStatus responseStatus, ErrorCode? errorCode, bool success)
        {
            Dictionary<string, string> parameterToSend = new Dictionary<string, string>
            {
                { "Sytem Status" , command },
                { "Successful", success.ToString()},
                { "Response Status", responseStatus.ToString()},
                { "Error Code", errorCode?.ToString() ?? "None"}
            };

            TrackSecurityDashboardViewEvent("System Status", parameterToSend);
        }

        /// <summary>
        /// Extra parameters overwrite base ones with the same key through the indexer, so a
        /// duplicate key never throws.
        /// </summary>
        void TrackSecurityDashboardViewEvent(string eventName, Dictionary<string, string> extraParameters = null)
        {
            Dictionary<string, string> parameters = GetSecurityDashboardViewEventParameters();

            if (extraParameters != null)
            {
                foreach (KeyValuePair<string, string> parameter in extraParameters)
                {
                    parameters[parameter.Key] = parameter.Value;
                }
            }

            AppAnalyticsService.TrackEvent(eventName, parameters);
        }

        Dictionary<string, string> GetSecurityDashboardViewEventParameters()
        {
            // Reports zero cameras while Cameras is still null, which is the case before the
            // first successful camera fetch.
            Dictionary<string, string> parameters = new Dictionary<string, string>
            {
                { "No. of Cameras", (Cameras?.Count ?? 0).ToString() },
                { "View", "SecurityDashboard"},
                { "Language", Shared.Values.Language }
            };

            return parameters;
        }

        #endregion
    }
}
