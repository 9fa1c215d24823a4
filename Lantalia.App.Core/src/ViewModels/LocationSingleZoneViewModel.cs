/*
 * Presents one zone of a location as bindable state for a single-zone screen. Init sets start-up
 * flags and awaits UpdateLocationState; UpdateZoneInformation copies the first zone of a location
 * into properties whose setters rebuild CurrentRoomState, the RoomInfo dictionary and
 * ScheduleStatusText, so the order of assignments there decides the final text. User commands
 * check faults, fan coil heating, vacation and off or away modes before opening pickers, the
 * set-temperature screens or schedule detail. Picker choices and vacation cancellations arrive as
 * messenger messages on the main thread. Those subscriptions are taken in the constructor, dropped
 * by CloseView and taken again when the view becomes visible.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using MvvmCross.Platform.UI;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Core.ViewModels;
using Newtonsoft.Json;
using Jallavik.Localisation;
using Lantalia.App.Core.CacheManager;
using Lantalia.App.Core.Enums;
using Lantalia.App.Core.Helpers;
using Lantalia.App.Core.Messages;
using static Lantalia.App.Core.Messages.VacationModeMessages;
using Lantalia.App.Core.Services;
using Lantalia.App.Core.ViewModels.NaSchedule;
using Lantalia.DataServices.Facades.Interfaces;
using Lantalia.DataServices.Facades.Models;
using Lantalia.DataServices.Facades.Models.Enums;
using Lantalia.DataServices.Facades.Models.Models;
using Lantalia.DataServices.Facades.Models.RequestResponses.App;
using Lantalia.DataServices.Facades.Models.RequestResponses.Shared;
using ExternalConfigurations;

namespace Lantalia.App.Core.ViewModels
{
    /// <summary>
    /// View model for a single-zone location screen; one zone's temperatures, modes, faults and
    /// schedule state, refreshed through UpdateZoneInformation.
    /// </summary>
    public class LocationSingleZoneViewModel : LocationBaseViewModel
    {
        #region Constructors & Parameters

        /// <summary>
        /// Resolves services and subscribes to picker and vacation-cancel messages on the main
        /// thread; CloseView must run to drop both subscriptions.
        /// </summary>
        public LocationSingleZoneViewModel()
        {
            // Goes through the ActiveUntil setter, so RoomInfo gets its first RoomState and
            // RoomStateText entries here, built from default field values, before any service is
            // resolved or ZoneCount is set.
            ActiveUntil = "";
            // Services come from the MvvmCross IoC container; besides reading the location
            // settings, this class writes ZoneCount and FanModeStatus into the object resolved
            // here.
            _quickActionsFacade = MvvmCross.Platform.Mvx.Resolve<IQuickActionsFacade>();
            _locationSettings = MvvmCross.Platform.Mvx.Resolve<ILocationSettings>();
            _zoneFacade = MvvmCross.Platform.Mvx.Resolve<IZoneFacade>();
            _alert = MvvmCross.Platform.Mvx.Resolve<IAlert>();
            // The tokens are kept in fields because MvvmCross messenger subscriptions are weak by
            // default and last only while their token is referenced. CloseView and
            // OnVisibilityChanged test these fields for null so this instance does not subscribe
            // twice.
            _setStringChosenToken = MvxMessenger.SubscribeOnMainThread<StringPickerSelectionMadeMessage>(StringChosen);
            _cancelVacationModeToken = MvxMessenger.SubscribeOnMainThread<VacationModeCancelMessage>(CancelVacationMode);
            // A single-zone screen always reports one zone to the shared location settings.
            _locationSettings.ZoneCount = 1;
        }

        /// <summary>
        /// Runs no setup: no services are resolved, no messages are subscribed, ZoneCount is not
        /// set and the roomState argument is not stored.
        /// </summary>
        public LocationSingleZoneViewModel(RoomViewModelState roomState)
        {
        }

        public void CloseView()
        {
            // The token is cleared after unsubscribing so OnVisibilityChanged can subscribe again
            // when the view reappears; the vacation-cancel subscription is restored there too.
            if (_setStringChosenToken != null && MvxMessenger.HasSubscriptionsFor<StringPickerSelectionMadeMessage>())
            {
                MvxMessenger.Unsubscribe<StringPickerSelectionMadeMessage>(_setStringChosenToken);
                _setStringChosenToken = null;
            }

            // HasSubscriptionsFor counts every subscriber of the message type, not only this view
            // model, so it only guards against a messenger with no subscribers of that type; the
            // token check decides whether this instance still holds one.
            if (MvxMessenger.HasSubscriptionsFor<VacationModeCancelMessage>() && _cancelVacationModeToken != null)
            {
                MvxMessenger.Unsubscribe<VacationModeCancelMessage>(_cancelVacationModeToken);
                _cancelVacationModeToken = null;
            }
        }

        protected override void OnVisibilityChanged()
        {
            base.OnVisibilityChanged();
            if (IsVisible)
            {
                // A null token means CloseView ran or no subscription was made, so subscribing
                // here cannot add a second handler from this instance while the first is still
                // held.
                if (_setStringChosenToken == null)
                {
                    _setStringChosenToken = MvxMessenger.SubscribeOnMainThread<StringPickerSelectionMadeMessage>(StringChosen);
                }

                if (_cancelVacationModeToken == null)
                {
                    _cancelVacationModeToken = MvxMessenger.SubscribeOnMainThread<VacationModeCancelMessage>(CancelVacationMode);
                }

                // Each time the view becomes visible the schedule is treated as not loaded, so the
                // room state goes back to AwaitingSchedule until it reloads.
                IsScheduleLoaded = false;
            }
        }

        /// <summary>
        /// Async void message handler: exceptions are not seen by the publisher. The mode name is
        /// shown before the server confirms the change, and the index must be inside the configured
        /// lists.
        /// </summary>
        private async void StringChosen(StringPickerSelectionMadeMessage obj)
        {
            // The HUD is cleared after a failure; after success the state refresh or the caller
            // is relied on to hide it.
            IsHudDisplayed = ShowHudOnSettingsChange;
            
            // Picker types other than the two below are ignored, leaving IsHudDisplayed at the
            // value set above.
            switch (obj.Type)
            {
                case StringPickerType.ZoneSettings:
                    // obj.Index is the row chosen in the picker that EditSystemSettings built from
                    // this same SystemModesConfiguration list; for example index 1 selects the
                    // SystemMode of the second configured entry. An index outside the list throws
                    // inside this async void handler.
                    var allowedSystemModeSetting = LocationSettings.SystemModesConfiguration[obj.Index].SystemMode;
                    var systemModeConverter = new SystemModeValueConverter();
                    // The next zone refresh sets SystemModeName again through GetSystemModeName,
                    // from the quick action the server reports, and that value is not upper-cased.
                    SystemModeName = systemModeConverter.Convert(allowedSystemModeSetting, null, null, null).ToString().ToUpper();
                    // The request carries the in-memory access token and the stored refresh token;
                    // after success the whole response is handed to UpdateOAuthTokensIfRequired so
                    // any reissued tokens are stored before the state refresh.
                    var systemModeResult = await LocationFacade.UpdateZoneSystemModeSettings(new ZoneSystemModeUpdateRequest
                    {
                        ZoneId = RoomId,
                        AccessToken = CoreConfigSettings.AccessTokenInMemory,
                        RefreshToken = LocalDataStore.GetCurrentRefreshToken(),
                        SystemMode = allowedSystemModeSetting,
                        IsPermanent = true
                    });
                    if (systemModeResult.Status == ResponseStatus.Success)
                    {
                        UpdateOAuthTokensIfRequired(systemModeResult);
                       // Awaited so the refreshed location state is in place before the handler
                       // finishes; only the failure branch hides the HUD itself.
                       await UpdateLocationState();
                    }
                    else
                    {
                        Mvx.Resolve<IAlert>().ShowAlert("GenericErrorUpdating", "ZoneSystemSettingsUpdateErrorMessage", AlertPopupType.OK);
                        IsHudDisplayed = false;
                    }
                    break;
                case StringPickerType.FanSettings:
                    // EditFanSettings opens this picker only when two or more fan modes are
                    // allowed, so obj.Index addresses that list; the list is read again here, so
                    // it must have the same order as when the picker opened.
                    var allowedFanSetting = LocationSettings.AllowedFanModes[obj.Index];
                    var fanModeConverter = new FanModeValueConverter();
                    FanModeName = fanModeConverter.Convert(allowedFanSetting, null, null, null).ToString().ToUpper();
                    var fanModeResult = await LocationFacade.UpdateZoneFanModeSettings(new ZoneFanModeUpdateRequest
                    {
                        ZoneId = RoomId,
                        AccessToken = CoreConfigSettings.AccessTokenInMemory,
                        RefreshToken = LocalDataStore.GetCurrentRefreshToken(),
                        FanMode = allowedFanSetting,
                    });
                    if (fanModeResult.Status == ResponseStatus.Success)
                    {
                        UpdateOAuthTokensIfRequired(fanModeResult);
                        await UpdateLocationState();
                    }
                    else
                    {
                        Mvx.Resolve<IAlert>().ShowAlert("GenericErrorUpdating", "ZoneFanSettingsUpdateErrorMessage", AlertPopupType.OK);
                        IsHudDisplayed = false;
                    }
                    break;
            }
        }

        /// <summary>
        /// Unlike StringChosen, this shows the HUD regardless of ShowHudOnSettingsChange and hides
        /// it after the refresh whatever the request returned.
        /// </summary>
        private async void CancelVacationMode(VacationModeCancelMessage obj)
        {
            IsHudDisplayed = true;

            // The cancel (the system back to its schedule) is not checked; the state is refreshed either way.
            await Mvx.Resolve<IQuickActionsFacade>().PutQuickActionByLocationId(new QuickActionRequestPutBySystemId
            {
                SystemId = _locationSettings.SystemDeviceId,
                AccessToken = CoreConfigSettings.AccessTokenInMemory,
                RefreshToken = LocalDataStore.GetCurrentRefreshToken(),
                QuickAction = QuickActionType.ReturnToSchedule,
                Permanent = true
            });

            await UpdateLocationState();
            
            IsHudDisplayed = false;
        }

        /// <summary>
        /// Sends a request with setpoint status Off to end an override, using the heat or cool
        /// method passed in.
        /// </summary>
        private async Task CancelZoneTempWithMethod(Func<SetTempRequest, Task<ResponseBase>> setHeatOrCoolTempMethod)
        {
            // The network indicator is switched on before and off right after the awaited call, so
            // it is already off when the alerts or navigation below run.
            NetworkActivityIndicatorManager.Instance.ShowiOSNetworkActivity(this, true);

            // No temperature value is placed on the request; only the status, zone id, tokens and
            // a fixed ThermostatType are sent to whichever heat or cool method the caller passes.
            var setPointStatus = SetpointStatus.Off;
            var result = new ResponseBase();

            // Call API
            result = await setHeatOrCoolTempMethod(new SetTempRequest
            {
                AccessToken = CoreConfigSettings.AccessTokenInMemory,
                RefreshToken = LocalDataStore.GetCurrentRefreshToken(),
                ZoneId = _roomId,
                Status = setPointStatus,
                ThermostatType = ThermostatModelType.Wcf
            });

            NetworkActivityIndicatorManager.Instance.ShowiOSNetworkActivity(this, false);

            // Check result
            if (result.Status == ResponseStatus.Success)
            {                
                // Success publishes two messages, one reporting the set-temperature outcome and
                // one telling listeners a temperature or quick action changed, and only then
                // stores any reissued OAuth tokens.
                MvxMessenger.Publish(new SetTemperatureMessage(this, SetTemperatureMessage.SetTemperatureState.Success));
                MvxMessenger.Publish(new TemperatureOrQuickActionChangedMessage(this));
                UpdateOAuthTokensIfValid(result.IsReauthenticated, result.ReauthenticatedRefreshToken, result.ReauthenticatedAccessToken);
            }
            else
            {
                MvxMessenger.Publish(new SetTemperatureMessage(this, SetTemperatureMessage.SetTemperatureState.Failed));
                // Assumes a failed response holds at least one error entry; an empty list throws
                // here.
                switch (result.ErrorResponse[0].Code)
                {
                    case ErrorCode.MaintenanceModeActive:
                        // The screen is closed before the maintenance screen is opened.
                        Close(this);
                        ShowViewModel<MaintenanceModeViewModel>();
                        break;
                    // The timeout and zone-update errors each send an analytics event labelled
                    // with the method name and show their own warning text; every code not listed
                    // falls to the generic server error alert.
                    case ErrorCode.TimeOut:
                        MvxMessenger.Publish(new AnalyticsTrackEventMessage(this, "SetTemperatureViewModel", "AuthorisationTimeOut",
                            "CancelZoneTempApi: " + ErrorCode.TimeOut, 0));
                        _alert.ShowAlert("GenericErrorUpdating", "LocationSetTemperatureWarningUpdatingMessage", AlertPopupType.OK);
                        break;
                    case ErrorCode.ErrorUpdatingSetTemperatureForZone:
                        MvxMessenger.Publish(new AnalyticsTrackEventMessage(this, "SetTemperatureViewModel", "SetTemperatureFailure",
                            "CancelZoneTempApi: " + ErrorCode.ErrorUpdatingSetTemperatureForZone, 0));
                        _alert.ShowAlert("GenericErrorUpdating", "LocationSetTemperatureErrorUpdatingMessage", AlertPopupType.OK);
                        break;
                    // Unauthorised access is handed to HandleUnAuthorisedError without an alert
                    // here, and this screen is then closed.
                    case ErrorCode.UnAuthorisedAccess:
                        HandleUnAuthorisedError(false);
                        Close(this);
                        break;
                    default:
                        MvxMessenger.Publish(new AnalyticsTrackEventMessage(this, "API Request", "Error:", result.Status.ToString(), 0));
                        _alert.ShowAlert("GenericServerErrorMessageTitle", "GenericServerErrorMessage", AlertPopupType.OK);
                        break;
                }
            }
            // Runs after every branch that returns normally, including those that closed the
            // screen, so the HUD is hidden whatever the response was.
            IsHudDisplayed = false;
        }

        /// <summary>
        /// Builds a one-line summary of the room's id, name and schedule flags; the result ends
        /// with a trailing space.
        /// </summary>
        public override string ToString()
        {
            return "RoomId: " + RoomId + ", RoomName: " + RoomName + ", QuickActionType: " + QuickActionType + ", ScheduleActive:" + ScheduleActive +
                   ", HoldTempPerm: " + HoldTemperaturePermanently + " ";
        }

        #endregion
        
        #region ViewModel Properties

        /// <summary>
        /// Written both by the CurrentRoomState getter and by UpdateZoneInformation, so whichever
        /// of them runs last decides whether the target temperature is shown.
        /// </summary>
        public bool IsTargetTempDisplayed
        {
            get { return _isTargetTempDisplayed; }
            set
            {
                _isTargetTempDisplayed = value;
                RaisePropertyChanged(() => IsTargetTempDisplayed);
            }
        }

        /// <summary>
        /// Set to the localised target label on each zone refresh; unlike
        /// TargetTemperatureLabelText it is not cleared in off modes.
        /// </summary>
        public string GenericTargetTemperatureText
        {
            get { return _genericTargetTemperatureText; }
            set
            {
                _genericTargetTemperatureText = value;
                RaisePropertyChanged(() => GenericTargetTemperatureText);
            }
        }

        #region Model Properties

        /// <summary>
        /// Writes the base FullLocationName before its own field, so both hold the same value; Init
        /// passes the upper-cased location name here.
        /// </summary>
        public string LocationName
        {
            get { return _locationName; }
            set
            {
                FullLocationName = value;
                _locationName = value;
                RaisePropertyChanged(() => LocationName);
            }
        }

        private string _locationName;

        public bool IsLoadFromSave
        {
            get { return _isLoadFromSave; }
            set
            {
                _isLoadFromSave = value;
                RaisePropertyChanged(() => IsLoadFromSave);
            }
        }

        private bool _isLoadFromSave; 

        public TypeOfBuilding LocationType
        {
            get { return _locationType; }
            set
            {
                _locationType = value;
                RaisePropertyChanged(() => LocationType);
            }
        }

        /// <summary>
        /// Reference and runtime-type checks run first, so an instance of a derived type never
        /// equals an instance of this type; when the types match, the answer comes from the base
        /// class's Equals.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            if (obj.GetType() != GetType())
            {
                return false;
            }
            return base.Equals(obj);
        }

        /// <summary>
        /// Returns false without copying when both objects report the same hash code, which always
        /// holds for the same instance; otherwise it copies the listed values through their setters
        /// and returns true. Because the state setters each rebuild room state, RoomInfo and status
        /// text, the final text reflects all copied values only after the last of them. Values not
        /// listed, such as IsAlive, SystemModeName, FanModeName, SetpointDeadband and
        /// _setPointStatus, keep this instance's own values.
        /// </summary>
        public bool CopyFrom(LocationSingleZoneViewModel other)
        {
            if (GetHashCode() == other.GetHashCode())
            {
                return false;
            }

            // IsHotWaterCell is copied first, so CurrentRoomState and the status text rebuilt by
            // the later setters already use the copied cell kind.
            IsHotWaterCell = other.IsHotWaterCell;
            HotWaterStatus = other.HotWaterStatus;
            ActiveAlerts = other.ActiveAlerts;
            HasCommLostAlert = other.HasCommLostAlert;
            HasBatteryLowAlert = other.HasBatteryLowAlert;
            HasSensorFailureAlert = other.HasSensorFailureAlert;
            ActiveUntil = other.ActiveUntil;
            // Alerts and other reference values are assigned, so both view models then point to
            // the same list rather than to copies.
            Alerts = other.Alerts;
            CurrentTemperature = other.CurrentTemperature;
            TargetHeatTemperature = other.TargetHeatTemperature;
            TargetCoolTemperature = other.TargetCoolTemperature;
            DesiredTempText = other.DesiredTempText;
            HasHeatAndCool = other.HasHeatAndCool;
            DesiredHeatTempText = other.DesiredHeatTempText;
            DesiredCoolTempText = other.DesiredCoolTempText;
            HoldTemperaturePermanently = other.HoldTemperaturePermanently;
            NextSetPoint = other.NextSetPoint;
            OverrideActive = other.OverrideActive;
            OverrideActiveUntil = other.OverrideActiveUntil;
            QuickActionType = other.QuickActionType;
            RoomName = other.RoomName;
            RoomId = other.RoomId;
            ScheduleActive = other.ScheduleActive;
            ScheduleStatusText = other.ScheduleStatusText;
            MaxHeatPoint = other.MaxHeatPoint;
            MinHeatPoint = other.MinHeatPoint;
            MaxCoolPoint = other.MaxCoolPoint;
            MinCoolPoint = other.MinCoolPoint;
            IsCollCell = other.IsCollCell;
            CollHeatingStatus = other.CollHeatingStatus;
            return true;
        }

        #endregion

        #region Room Model Properties

        /// <summary>
        /// Reading this property has side effects: outside the hot water cell it sets the target
        /// label text and its visibility, so each RaisePropertyChanged(CurrentRoomState) can update
        /// those too.
        /// </summary>
        public RoomState CurrentRoomState
        {
            get
            {
                // A hot water cell ignores schedule loading, vacation and off modes; away wins,
                // then a timed override, then a permanent hold.
                if (_isHotWaterCell)
                {
                    if (QuickActionType == QuickActionType.AwayMode)
                    {
                        return RoomState.Away;
                    }
                    if (OverrideActive && !HoldTemperaturePermanently)
                    {
                        return RoomState.TempOveride;
                    }
                    if (HoldTemperaturePermanently)
                    {
                        return RoomState.PermOverride;
                    }
                    if (QuickActionType == QuickActionType.DayOff)
                    {
                        return RoomState.DayOff;
                    }
                    return RoomState.Auto;
                }

                // The label fields are set before the schedule check, so they are current even
                // when AwaitingSchedule is returned.
                if (QuickActionType == QuickActionType.SystemOff || QuickActionType == QuickActionType.HeatingOff)
                {
                    TargetTemperatureLabelText = "";
                    IsTargetTempDisplayed = false;
                }
                else
                {
                    TargetTemperatureLabelText = "GenericTargetTemperature".Local();
                    IsTargetTempDisplayed = true;
                }

                // Until the schedule is loaded, every non-hot-water zone reports AwaitingSchedule,
                // even when off or in away mode.
                if (!IsScheduleLoaded)
                {
                    return RoomState.AwaitingSchedule;
                }
                // Vacation is checked before the quick action so that a vacation schedule shows as
                // Away even when an off mode is set.
                if (_setPointStatus == SetpointStatus.VacationSchedule)
                {
                    return RoomState.Away;
                }
                // IsUnprogrammable outranks off, away and override states but not vacation; for
                // example a SystemOff zone without a programmable schedule reads Unprogrammable,
                // not Off.
                if (IsUnprogrammable)
                {
                    return RoomState.Unprogrammable;
                }
                if (QuickActionType == QuickActionType.SystemOff)
                {
                    return RoomState.Off;
                }
                if (QuickActionType == QuickActionType.HeatingOff)
                {
                    return RoomState.HeatingOff;
                }
                if (QuickActionType == QuickActionType.AwayMode)
                {
                    return RoomState.Away;
                }
                // A timed override counts only when it is not also held permanently; a permanent
                // hold wins whether or not OverrideActive is set.
                if (OverrideActive && !HoldTemperaturePermanently)
                {
                    return RoomState.TempOveride;
                }
                if (HoldTemperaturePermanently)
                {
                    return RoomState.PermOverride;
                }

                // Quick actions without a case here, such as AutoNormal, HeatAndCoolScheduleMode
                // or CoolingQuickActionMode, fall through to Auto.
                switch (QuickActionType)
                {
                    case QuickActionType.Eco:
                        return RoomState.AutoWithEco;
                    case QuickActionType.DayOff:
                        return RoomState.DayOff;
                    case QuickActionType.Custom:
                        return RoomState.Custom;
                    case QuickActionType.HeatingQuickActionMode:
                        return RoomState.Heat;
                }
                return RoomState.Auto;
            }
        }

        /// <summary>
        /// Every set also derives the accessibility text through StringUtils.ToTitleCase, including
        /// the empty string used in off modes.
        /// </summary>
        public string TargetTemperatureLabelText
        {
            get { return _targetTemperatureLabelText; }
            set
            {
                _targetTemperatureLabelText = value;

                RaisePropertyChanged(() => TargetTemperatureLabelText);
                TargetTemperatureAccessibilityLabelText = StringUtils.ToTitleCase(value);
            }
        }

        public string TargetTemperatureAccessibilityLabelText
        {
            get { return _targetTemperatureAccessibilityLabelText; }
            set
            {
                _targetTemperatureAccessibilityLabelText = value;
                RaisePropertyChanged(() => TargetTemperatureAccessibilityLabelText);
            }
        }

        /// <summary>
        /// The setter replaces the whole dictionary, but SetRoomStateToDictionary and
        /// SetScheduleStatusTextToDictionary edit _roomInfo in place, and those edits raise no
        /// RoomInfo change notification.
        /// </summary>
        public Dictionary<string, object> RoomInfo
        {
            get { return _roomInfo; }
            set
            {
                _roomInfo = value;
                RaisePropertyChanged(() => RoomInfo);
            }
        }

        private string _targetTemperatureLabelText;
        private string _targetTemperatureAccessibilityLabelText = string.Empty;
        /// <summary>
        /// Starts as an empty dictionary, so the dictionary helpers can run from the constructor
        /// onward without a null check.
        /// </summary>
        private Dictionary<string, object> _roomInfo = new Dictionary<string, object>();

        public string RoomName
        {
            get { return _roomName; }
            set
            {
                _roomName = value;
                RaisePropertyChanged(() => RoomName);
            }
        }

        /// <summary>
        /// Used as the zone id in the mode update requests, the schedule lookups and the navigation
        /// parameters; each zone refresh sets it from the zone's Id.
        /// </summary>
        public string RoomId
        {
            get { return _roomId; }
            set
            {
                _roomId = value;
                RaisePropertyChanged(() => RoomId);
            }
        }

        /// <summary>
        /// The order matters: RoomInfo's RoomState is refreshed before CurrentRoomState is raised,
        /// and IsSystemOff is set last, which also overwrites ShouldHideOverride. For example
        /// SystemOff makes IsSystemOff true and hides the override, and a later switch to Eco makes
        /// both false again.
        /// </summary>
        public QuickActionType QuickActionType
        {
            get { return _quickActionType; }
            set
            {
                _quickActionType = value;
                RaisePropertyChanged(() => QuickActionType);

                SetRoomStateToDictionary();

                RaisePropertyChanged(() => CurrentRoomState);

                UpdateScheduleStatusText();
                IsSystemOff = _quickActionType == QuickActionType.HeatingOff ||
                              _quickActionType == QuickActionType.SystemOff;
            }
        }

        public double CurrentTemperature
        {
            get { return _currentTemperature; }
            set
            {
                _currentTemperature = value;
                RaisePropertyChanged(() => CurrentTemperature);
            }
        }

        /// <summary>
        /// Every set runs UpdateDesiredText, which may replace DesiredTempText and so publish a
        /// TemperatureDataLoadChangeMessage; during a zone refresh DesiredTempText is then set
        /// again from GetTemperatureStateText. The background colour is derived from both targets
        /// together.
        /// </summary>
        public double? TargetHeatTemperature
        {
            get { return _targetHeatTemperature; }
            set
            {
                _targetHeatTemperature = value;
                RaisePropertyChanged(() => TargetHeatTemperature);
                UpdateDesiredText();
                TemperatureBackgroundColor = TemperatureColorService.GetTemperatureColorFromTemperature(TargetHeatTemperature, TargetCoolTemperature);
            }
        }
        /// <summary>
        /// A cool target change updates only the background colour; the desired text is left to
        /// UpdateZoneInformation.
        /// </summary>
        public double? TargetCoolTemperature
        {
            get { return _targetCoolTemperature; }
            set
            {
                _targetCoolTemperature = value;
                RaisePropertyChanged(() => TargetCoolTemperature);
                TemperatureBackgroundColor = TemperatureColorService.GetTemperatureColorFromTemperature(TargetHeatTemperature, TargetCoolTemperature);
            }
        }

        /// <summary>
        /// The equality check raises a change only when the colour differs, unlike most setters in
        /// this class.
        /// </summary>
        public TemperatureColor TemperatureBackgroundColor
        {
            get { return _temperatureBackgroundColor; }
            set
            {
                if (_temperatureBackgroundColor != value)
                {
                    _temperatureBackgroundColor = value;
                    RaisePropertyChanged(() => TemperatureBackgroundColor);
                }                
            }
        }

        public bool ActiveAlerts
        {
            get { return _activeAlerts; }
            set
            {
                _activeAlerts = value;
                RaisePropertyChanged(() => ActiveAlerts);
            }
        }

        /// <summary>
        /// Computed by SetActiveAlertCount; its field starts at 1, so the count reads 1 until an
        /// alert setter or Init recalculates it.
        /// </summary>
        public int ActiveFaultCurrentCount
        {
            get { return _activeFaultCurrentCount; }
            set
            {
                _activeFaultCurrentCount = value;
                RaisePropertyChanged(() => ActiveFaultCurrentCount);
            }
        }

        /// <summary>
        /// The count is recalculated before this property's own change is raised, so a listener of
        /// HasSensorFailureAlert already finds the new ActiveFaultCurrentCount.
        /// </summary>
        public bool HasSensorFailureAlert
        {
            get { return _hasSensorFailureAlert; }
            set
            {
                _hasSensorFailureAlert = value;
                SetActiveAlertCount();
                RaisePropertyChanged(() => HasSensorFailureAlert);
            }
        }

        public bool HasBatteryLowAlert
        {
            get { return _hasBatteryLowAlert; }
            set
            {
                _hasBatteryLowAlert = value;
                SetActiveAlertCount();
                RaisePropertyChanged(() => HasBatteryLowAlert);
            }
        }

        public bool HasCommLostAlert
        {
            get { return _hasCommLostAlert; }
            set
            {
                _hasCommLostAlert = value;
                SetActiveAlertCount();
                RaisePropertyChanged(() => HasCommLostAlert);
            }
        }

        private void SetActiveAlertCount()
        {
            // Comm loss and gateway comm alerts count once together, so the total is 0 to 3; for
            // example comm lost plus low battery gives 2.
            ActiveFaultCurrentCount = Convert.ToInt16(_hasCommLostAlert || HasGatewayCommunicationAlerts) +
                                      Convert.ToInt16(_hasBatteryLowAlert) +
                                      Convert.ToInt16(_hasSensorFailureAlert);
        }

        public List<AlertViewModel> Alerts
        {
            get { return _alerts; }
            set
            {
                _alerts = value;
                RaisePropertyChanged(() => Alerts);
            }
        }

        /// <summary>
        /// Each set rebuilds room state and status text because the text embeds this value; for
        /// example an ActiveUntil of 07:30 during a timed override gives the localised
        /// LocationScheduleActiveToText string followed by " 07:30", upper-cased for a
        /// non-hot-water zone.
        /// </summary>
        public string ActiveUntil
        {
            get { return _activeUntil; }
            set
            {
                _activeUntil = value;
                RaisePropertyChanged(() => ActiveUntil);

                SetRoomStateToDictionary();

                RaisePropertyChanged(() => CurrentRoomState);

                UpdateScheduleStatusText();
            }
        }

        /// <summary>
        /// Sent as SetUntilTime to the hot water screen only; the zone temperature screen derives
        /// its until time from the ActiveUntil string instead.
        /// </summary>
        public DateTime? OverrideActiveUntil
        {
            get { return _overrideActiveUntil; }
            set
            {
                _overrideActiveUntil = value;
                RaisePropertyChanged(() => OverrideActiveUntil);
            }
        }

        public string NextSetPoint
        {
            get { return _nextSetPoint; }
            set
            {
                _nextSetPoint = value;
                RaisePropertyChanged(() => NextSetPoint);
            }
        }

        /// <summary>
        /// Triggers the same rebuild as the other state setters, although neither CurrentRoomState
        /// nor UpdateScheduleStatusText reads ScheduleActive.
        /// </summary>
        public bool ScheduleActive
        {
            get { return _scheduleActive; }
            set
            {
                _scheduleActive = value;
                RaisePropertyChanged(() => ScheduleActive);

                SetRoomStateToDictionary();

                RaisePropertyChanged(() => CurrentRoomState);

                UpdateScheduleStatusText();
            }
        }

        public bool HoldTemperaturePermanently
        {
            get { return _holdTemperaturePermanently; }
            set
            {
                _holdTemperaturePermanently = value;
                RaisePropertyChanged(() => HoldTemperaturePermanently);
                SetRoomStateToDictionary();

                RaisePropertyChanged(() => CurrentRoomState);

                UpdateScheduleStatusText();
            }
        }

        /// <summary>
        /// Raises CurrentRoomState before its own change and, unlike the other state setters, does
        /// not refresh RoomInfo or the status text.
        /// </summary>
        public bool IsUnprogrammable
        {
            get { return _isUnprogrammable; }
            set
            {
                _isUnprogrammable = value;
                RaisePropertyChanged(() => CurrentRoomState);
                RaisePropertyChanged(() => IsUnprogrammable);
                if (!IsSystemOff)
                {
                    ShouldHideOverride = IsUnprogrammable;
                }
            }
        }

        public bool ScheduleAccessible
        {
            get { return _scheduleAccessible; }
            set
            {
                _scheduleAccessible = value;
                RaisePropertyChanged(() => ScheduleAccessible);
            }
        }

        public bool OverrideActive
        {
            get { return _overrideActive; }
            set { 
                _overrideActive = value;
                RaisePropertyChanged(() => OverrideActive);

                SetRoomStateToDictionary();

                RaisePropertyChanged(() => CurrentRoomState);

                UpdateScheduleStatusText();
            }
        }

        /// <summary>
        /// The dictionary entry is written before the change is raised, so a listener of
        /// ScheduleStatusText finds RoomInfo already updated. UpdateScheduleStatusText may set this
        /// several times in one call, once before upper-casing, and each value passes through here.
        /// </summary>
        public string ScheduleStatusText
        {
            get { return _scheduleStatusText; }
            set
            {
                _scheduleStatusText = value;
                SetScheduleStatusTextToDictionary();
                RaisePropertyChanged(() => ScheduleStatusText);
            }
        }

        public WeatherViewModel WeatherViewModel
        {
            get { return _weatherViewModel; }
            set
            {
                _weatherViewModel = value;
                RaisePropertyChanged(() => WeatherViewModel);
            }
        }

        public ToolbarViewModel ToolbarViewModel
        {
            get { return _toolbarViewModel; }
            set
            {
                _toolbarViewModel = value;
                RaisePropertyChanged(() => ToolbarViewModel);
            }
        }
        
        /// <summary>
        /// Remove then Add is used because Dictionary.Add throws on an existing key.
        /// </summary>
        private void SetScheduleStatusTextToDictionary()
        {
            //Update RoomInfo dictionary with schedule status text
            if (_roomInfo.ContainsKey("RoomStateText"))
            {
                _roomInfo.Remove("RoomStateText");
            }
            _roomInfo.Add("RoomStateText", ScheduleStatusText);
        }

        /// <summary>
        /// Reads CurrentRoomState, which also refreshes the target label fields.
        /// </summary>
        private void SetRoomStateToDictionary()
        {
            //Update RoomInfo dictionary with room state type
            if (_roomInfo.ContainsKey("RoomState"))
            {
                _roomInfo.Remove("RoomState");
            }
            _roomInfo.Add("RoomState", CurrentRoomState);
        }

        /// <summary>
        /// Keep the branch order in step with CurrentRoomState; off and away take priority over any
        /// override text.
        /// </summary>
        public virtual void UpdateScheduleStatusText()
        {
            if (_isHotWaterCell)
            {
                if (QuickActionType == QuickActionType.AwayMode)
                {
                    // Away returns before any upper-casing, so in a hot water cell it keeps its
                    // localised case.
                    ScheduleStatusText = "LocationAwayModeActive".Local();
                    return;
                }
                else if (OverrideActive)
                {
                    if (HoldTemperaturePermanently)
                    {
                        ScheduleStatusText = "GenericScheduleOverride".Local();
                    }
                    else
                    {
                        // ActiveUntil is appended as is, so an empty value leaves a trailing space
                        // in the status text.
                        ScheduleStatusText = "LocationScheduleActiveToText".Local() + " " + ActiveUntil;
                    }
                    return;
                }
                else if (QuickActionType == QuickActionType.DayOff)
                {
                    ScheduleStatusText = "LocationDayOffModeActive".Local();
                    return;
                }
                else
                {
                    ScheduleStatusText = "";
                }
                // Reached only from the empty branch, so hot water status texts other than empty
                // are left in their localised case.
                ScheduleStatusText = ScheduleStatusText.ToUpper();
            }
            else
            {
                // Off modes are checked first for ordinary zones, so an active override under
                // HeatingOff or SystemOff still shows the heating-off text.
                if (QuickActionType == QuickActionType.HeatingOff || QuickActionType == QuickActionType.SystemOff)
                {
                    ScheduleStatusText = "LocationHeatingOffQuickMode".Local().ToUpper();
                    return;
                }
                else if (QuickActionType == QuickActionType.AwayMode)
                {
                    // Away returns before the final upper-casing, so it keeps its localised case,
                    // unlike the off text above, which is upper-cased explicitly.
                    ScheduleStatusText = "LocationAwayModeActive".Local();
                    return;
                }
                else if (OverrideActive)
                {
                    // A vacation override text is returned before the upper-casing step, so it
                    // keeps its localised case.
                    if (_setPointStatus == SetpointStatus.VacationSchedule)
                    {
                        ScheduleStatusText = "ZoneVacationOverride".Local();
                        return;
                    }
                    else if (HoldTemperaturePermanently)
                    {
                        ScheduleStatusText = "GenericScheduleOverride".Local();
                    }
                    else
                    {
                        ScheduleStatusText = "LocationScheduleActiveToText".Local() + " " + ActiveUntil;
                    }
                    ScheduleStatusText = ScheduleStatusText.ToUpper();
                    return;
                }
                else
                {
                    // Starts empty so quick actions without a case below, such as AutoNormal,
                    // leave an empty status text.
                    ScheduleStatusText = "";

                    switch (QuickActionType)
                    {
                        case QuickActionType.Eco:
                            ScheduleStatusText = "LocationEconomyModeActive".Local();
                            break;
                        case QuickActionType.DayOff:
                            ScheduleStatusText = "LocationDayOffModeActive".Local();
                            break;
                        case QuickActionType.Custom:
                            ScheduleStatusText = "LocationCustomModeActive".Local();
                            break;
                    }
                }
                // Upper-cases whichever quick-action text was chosen, or the empty string; for
                // example Eco ends as the localised LocationEconomyModeActive string in capitals.
                ScheduleStatusText = ScheduleStatusText.ToUpper();
            }
        }
       
        public bool HasSchedule
        {
            get { return _hasSchedule; }
            set
            {
                _hasSchedule = value;
                RaisePropertyChanged(() => HasSchedule);
            }
        }
        
        /// <summary>
        /// Set on each zone refresh from whether the location's heating system is a fan coil unit;
        /// together with CollHeatingStatus it gates SetRoomTemperature and the target display.
        /// </summary>
        public bool IsCollCell
        {
            get { return _isCollCell; }
            set
            {
                _isCollCell = value;
                RaisePropertyChanged(() => IsCollCell);
            }
        }

        /// <summary>
        /// Each zone refresh sets this false only when the location quick action is SystemOff;
        /// while false, UpdateDesiredText shows Off for fan coil systems.
        /// </summary>
        public bool CollHeatingStatus
        {
            get { return _collHeatingStatus; }
            set
            {
                _collHeatingStatus = value;
                RaisePropertyChanged(() => CollHeatingStatus);
            }
        }
        #endregion CommandsPropertyChanged

        #region Commands

        public IMvxCommand ManualLocationRefresh
        {
            get
            {
                // UpdateLocationState is started without awaiting, so a failure there is not seen
                // by the command.
                return new MvxCommand(() =>
                {
                    UpdateLocationState();
                });
            }
        }
        
        /// <summary>
        /// Each read of these command properties builds a new command object.
        /// </summary>
        public ICommand ShowHasSensorFaultDescription =>
            new MvxCommand(
                () => { _alert.ShowAlert("ActiveFaultGenericSensorFaultTitle", "AlertSensorFaultDescription", AlertPopupType.OK); });

        public ICommand EditSystemSettings
        {
            get
            {
                return new MvxCommand(
                    () =>
                    {
                        if (ShouldDisplayCommsOrSensorAlert())
                        {
                            return;
                        }
                        // The picker lists the converted mode names in configuration order; the
                        // chosen index is later mapped back through the same configuration in
                        // StringChosen, so the two lists must keep the same order.
                        var systemModeSettings =
               LocationSettings.SystemModesConfiguration.Select(
                   config => new SystemModeValueConverter().Convert(config.SystemMode, null, null, null)).ToList();            
            // SelectedIndex is -1 when SystemModeName matches no converted name; the picker's
            // reply comes back through StringChosen with Type ZoneSettings.
            ShowViewModel<StringPickerRadioViewModel>(new StringPickerRadioViewModel.Parameters
            {
                SerializedStrings = JsonConvert.SerializeObject(systemModeSettings),
                SelectedIndex = systemModeSettings.IndexOf(SystemModeName),
                Title = "ZoneSystemSettingsTitle".Local(),
                Type = StringPickerType.ZoneSettings,
                ButtonText = "GenericActivate".Local().ToUpper()
            });
                    });
            }
        }

        public ICommand EditFanSettings
        {
            get
            {
                return new MvxCommand(
                    () =>
                    {
                        if (ShouldDisplayCommsOrSensorAlert())
                        {
                            return;
                        }

                        // With no list or a single allowed fan mode, the command does nothing
                        // after the fault check, since there is nothing to choose.
                        if (LocationSettings.AllowedFanModes != null && LocationSettings.AllowedFanModes.Count > 1)
                        {
                            var fanModeSettings =
                                LocationSettings.AllowedFanModes.Select(
                                    x => new FanModeValueConverter().Convert(x, null, null, null)).ToList();

                            ShowViewModel<StringPickerRadioViewModel>(new StringPickerRadioViewModel.Parameters
                            {
                                SerializedStrings = JsonConvert.SerializeObject(fanModeSettings),
                                SelectedIndex = fanModeSettings.IndexOf(FanModeName),
                                Title = "ZoneFanSettingsTitle".Local(),
                                Type = StringPickerType.FanSettings,
                                ButtonText = "GenericActivate".Local().ToUpper()
                            });
                        }
                    });
            }
        }

        public ICommand ShowHasBatteryFaultDescription =>
            new MvxCommand(
                () =>
                {
                    _alert.ShowAlert("ActiveFaultGenericLowBatteryTitle", "AlertBatteryFaultDescription",
                        AlertPopupType.OK);
                });

        public ICommand ShowHasCommFaultDescription =>
            new MvxCommand(
                () =>
                {
                    _alert.ShowAlert("ActiveFaultGenericLostCommunicationTitle", "AlertCommsFaultDescription",
                        AlertPopupType.OK);
                });

        /// <summary>
        /// Each zone refresh sets this false, so the hot water branches in this class apply only
        /// after a caller or CopyFrom sets it true.
        /// </summary>
        public bool IsHotWaterCell
        {
            get { return _isHotWaterCell; }
            set
            {
                _isHotWaterCell = value;
                RaisePropertyChanged(() => IsHotWaterCell);
                UpdateDesiredText();
            }
        }

        public bool IsAlive
        {
            get { return _isAlive; }
            set
            {
                _isAlive = value;
                RaisePropertyChanged(() => IsAlive);
            }
        }

        public DhwStatus HotWaterStatus
        {
            get { return _hotWaterStatus; }
            set
            {
                _hotWaterStatus = value;
                RaisePropertyChanged(() => HotWaterStatus);
                UpdateDesiredText();
            }
        }

        public bool IsSystemOff
        {
            get { return _isSystemOff; }
            set
            {
                _isSystemOff = value;
                RaisePropertyChanged(() => IsSystemOff);
                // Hiding the override follows the off state here; IsUnprogrammable changes it only
                // when the system is not off.
                ShouldHideOverride = IsSystemOff;
            }
        }
        public bool ShouldHideOverride
        {
            get { return _shouldHideOverride; }
            set
            {
                _shouldHideOverride = value;
                RaisePropertyChanged(() => ShouldHideOverride);
            }
        }

        public string DesiredTempText
        {
            get { return _desiredTempText; }
            set
            {
                _desiredTempText = value;
                RaisePropertyChanged(() => DesiredTempText);

                // Every change of the text is broadcast, including repeated values.
                MvxMessenger.Publish(new TemperatureDataLoadChangeMessage(this));
            }
        }

        public void UpdateDesiredText()
        {
            if (_locationSettings != null)
                switch (_locationSettings.HeatingSystemType)
                {
                    case HeatingSystemType.Conventional:
                        if (IsHotWaterCell)
                        {
                            // A hot water cell shows a localised upper-cased On for DhwOn and Off
                            // for every other status.
                            DesiredTempText = HotWaterStatus == DhwStatus.DhwOn ? "GenericOn".Local().ToUpper() : "GenericOff".Local().ToUpper();
                        }
                        else
                        {
                            DesiredTempText = Convert.ToDouble(TargetHeatTemperature).ToTempString();
                        }
                        break;
                    case HeatingSystemType.FancoilUnit:
                        // For fan coil systems the heat target appears only while fan coil heating
                        // is on, whether or not the cell is marked as a fan coil cell.
                        DesiredTempText = CollHeatingStatus
                            ? Convert.ToDouble(TargetHeatTemperature).ToTempString()
                            : "GenericOff".Local().ToUpper();
                        break;
                }
        }

        public bool HasHeatAndCool
        {
            get { return _hasHeatAndCool; }
            set
            {
                _hasHeatAndCool = value;
                RaisePropertyChanged(() => HasHeatAndCool);
            }
        }

        public string DesiredHeatTempText
        {
            get { return _desiredHeatTempText; }
            set
            {
                _desiredHeatTempText = value;
                RaisePropertyChanged(() => DesiredHeatTempText);
            }
        }

        public string DesiredCoolTempText
        {
            get { return _desiredCoolTempText; }
            set
            {
                _desiredCoolTempText = value;
                RaisePropertyChanged(() => DesiredCoolTempText);
            }
        }

        /// <summary>
        /// The four limits are copied from the zone on each refresh and passed unchanged to the
        /// set-temperature and schedule detail screens.
        /// </summary>
        public double MaxHeatPoint
        { 
            get
            {
                return _maxHeatPoint;
            }
            set
            {
                _maxHeatPoint = value;
                RaisePropertyChanged(() => MaxHeatPoint);
            }
        }

        public double MinHeatPoint
        {
            get
            {
                return _minHeatPoint;
            }
            set
            {
                _minHeatPoint = value;
                RaisePropertyChanged(() => MinHeatPoint);
            }
        }

        public double MaxCoolPoint
        {
            get
            {
                return _maxCoolPoint;
            }
            set
            {
                _maxCoolPoint = value;
                RaisePropertyChanged(() => MaxCoolPoint);
            }
        }

        public double MinCoolPoint
        {
            get
            {
                return _minCoolPoint;
            }
            set
            {
                _minCoolPoint = value;
                RaisePropertyChanged(() => MinCoolPoint);
            }
        }

        /// <summary>
        /// Set true in Init and false on every way out of UpdateZoneInformation, including after a
        /// load exception.
        /// </summary>
        public bool IsLocationLoaderDisplayed
        {
            get { return _isLocationLoaderDisplayed; }
            set
            {
                _isLocationLoaderDisplayed = value;
                RaisePropertyChanged(() => IsLocationLoaderDisplayed);
            }
        }

        /// <summary>
        /// Written from the server's quick action on each refresh and from the picker choice in
        /// StringChosen; EditSystemSettings looks it up to preselect the picker row.
        /// </summary>
        public string SystemModeName
        {
            get { return _systemModeName; }
            set
            {
                _systemModeName = value;
                RaisePropertyChanged(() => SystemModeName);
            }
        }

        public bool IsSystemModeDisplayed
        {
            get { return _isSystemModeDisplayed; }
            set
            {
                _isSystemModeDisplayed = value;
                RaisePropertyChanged(() => IsSystemModeDisplayed);
            }
        }

        /// <summary>
        /// Keeps its last value when the zone reports no current fan setting, since the refresh
        /// then skips it.
        /// </summary>
        public string FanModeName
        {
            get { return _fanModeName; }
            set {
                _fanModeName = value;
                RaisePropertyChanged(() => FanModeName);
            }
        }

        public List<FanMode> AllowedFanSettings
        {
            get { return _allowedFanSettings; }
            set
            {
                _allowedFanSettings = value;
                RaisePropertyChanged(() => AllowedFanSettings);
            }
        }

        public bool IsFanModeDisplayed
        {
            get { return _isFanModeDisplayed; }
            set
            {
                _isFanModeDisplayed = value;
                RaisePropertyChanged(() => IsFanModeDisplayed);
            }
        }

        /// <summary>
        /// Null when the zone reports no deadband; passed as is to the set-temperature and schedule
        /// detail screens.
        /// </summary>
        public double? SetpointDeadband
        {
            get { return _setpointDeadband; }
            set
            {
                _setpointDeadband = value;
                RaisePropertyChanged(() => SetpointDeadband);
            }
        }

        #endregion

        #region Navigation to Set Temperature View

        #region Vacation Mode View

        /// <summary>
        /// Shows the vacation alert as a side effect, so callers stop after a true result to avoid
        /// showing a second alert.
        /// </summary>
        private bool VacationModeActive()
        {
            if (_setPointStatus == SetpointStatus.VacationSchedule)
            {
                //vacation mode is activated show popup
                _alert.ShowAlert("GenericWarning", "LocationAutoChangeoverActivePopupMessage", AlertPopupType.YesNoCancelVacationModeText);
                return true;
            }
            return false;
        }

        #endregion

        /// <summary>
        /// Checks run in order: faults, fan coil heating off, vacation, off or away modes, then
        /// whether the device is alive; the first that fails shows its alert and stops.
        /// </summary>
        public MyCommand SetRoomTemperature => new MyCommand(() =>
                                                    {
                                                        if (!SetRoomTemperatureBlocked())
                                                        {
                                                            NavigateToSetRoomTemperature();
                                                        }
                                                    });

        /// <summary>
        /// True, with its alert shown, when a check of SetRoomTemperature stops the change.
        /// </summary>
        public Task<bool> WarnIfSetRoomTemperatureUnavailable()
        {
            // Runs the checks synchronously and wraps the answer; it shows the same alerts as the
            // command but never navigates.
            return Task.FromResult(SetRoomTemperatureBlocked());
        }

        private bool SetRoomTemperatureBlocked()
        {
                                                        // The alert service is resolved again on every run
                                                        // and replaces the field used by the other alert
                                                        // methods.
                                                        _alert = Mvx.Resolve<IAlert>();

                                                        if (ShouldDisplayCommsOrSensorAlert())
                                                        {
                                                            return true;
                                                        }

                                                        // Only a fan coil zone whose heating is off is
                                                        // stopped here; other zones skip this check.
                                                        if (!CollHeatingStatus && IsCollCell)
                                                        {
                                                            _alert.ShowAlert("RoomViewCollHeatingOffTitle", "RoomViewCollHeatingOffMessage", AlertPopupType.OK);
                                                            return true;
                                                        }

                                                        if (VacationModeActive())
                                                        {
                                                            return true;
                                                        }

                                                        // && binds tighter than ||, so HeatingOff is blocked
                                                        // only for non-hot-water cells, while SystemOff and
                                                        // AwayMode block every cell.
                                                        if (!IsHotWaterCell && QuickActionType == QuickActionType.HeatingOff ||
                                                            QuickActionType == QuickActionType.SystemOff ||
                                                            QuickActionType == QuickActionType.AwayMode)
                                                        {
                                                            string message;
                                                            string titleText;

                                                            // The default case covers HeatingOff, the only other
                                                            // quick action that can reach this switch.
                                                            switch (QuickActionType)
                                                            {
                                                                case QuickActionType.SystemOff:
                                                                    message = "LocationSystemOffActivePopupMessage";
                                                                    titleText = "GenericWarning";
                                                                    break;
                                                                case QuickActionType.AwayMode:
                                                                    message = "LocationAwayActivePopupMessage";
                                                                    titleText = "LocationQuickActionActivePopupMessageTitle";
                                                                    break;
                                                                default:
                                                                    message = "LocationHeatingOffActivePopupMessage";
                                                                    titleText = "LocationQuickActionActivePopupMessageTitle";
                                                                    break;
                                                            }
                                                            _alert.ShowAlert(titleText, message, AlertPopupType.OK);
                                                            return true;
                                                        }

                                                        //Still here? Then go on
                                                        if (!IsAlive)
                                                        {
                                                            // IsAlive is false by default and is set from the
                                                            // zone on each refresh, so this check passes only
                                                            // once a refresh has reported the device alive.
                                                            _alert.ShowAlert("RoomViewCollNoDeviceTitle", "RoomViewCollNoDeviceMessage", AlertPopupType.OK);
                                                            return true;
                                                        }

                                                        return false;
        }

        /// <summary>
        /// Does no checks itself; SetRoomTemperature runs SetRoomTemperatureBlocked first, and
        /// other callers need to do the same to get those alerts.
        /// </summary>
        public void NavigateToSetRoomTemperature()
        {
                                                        if (IsHotWaterCell)
                                                        {
                                                            var parameters = new SetHotWaterViewModel.Parameters
                                                            {
                                                                DeviceId = _roomId,
                                                                HoldTemperaturePermanently = _holdTemperaturePermanently,
                                                                HotWaterStatus = HotWaterStatus,
                                                                SetUntilTime = OverrideActiveUntil,
                                                                PresenterType = global::Enums.SetTemperatureViewModelPresenterType.SingleZone
                                                            };
                                                            // The constructor sets ActiveUntil to an empty
                                                            // string, so SetUntilLabelText is filled only once a
                                                            // refresh or CopyFrom has supplied a value.
                                                            if (ActiveUntil != string.Empty)
                                                            {
                                                                parameters.SetUntilLabelText = ActiveUntil;
                                                            }
                                                            MvxMessenger.Publish(new AnalyticsTrackEventMessage(this, "DHW", "On click", "DHWOverrideClick", 0));
                                                            ShowViewModel<SetHotWaterViewModel>(parameters);
                                                        }
                                                        else
                                                        {
                                                            // Uses the backing fields directly; SystemMode
                                                            // carries the quick action, not the converted
                                                            // SystemModeName.
                                                            var parameters = new SetTemperatureViewModel.Parameters
                                                            {
                                                                DeviceId = _roomId,
                                                                HoldTemperaturePermanently = _holdTemperaturePermanently,
                                                                IsUnprogrammable = IsUnprogrammable,
                                                                TargetHeatTemperature = _targetHeatTemperature,
                                                                MinHeatSetPoint = _minHeatPoint,
                                                                MaxHeatSetPoint = _maxHeatPoint,
                                                                TargetCoolTemperature = _targetCoolTemperature,
                                                                MinCoolSetPoint = _minCoolPoint,
                                                                MaxCoolSetPoint = _maxCoolPoint,
                                                                SetpointDeadband = SetpointDeadband,
                                                                SetPointSetUntil = _activeUntil,
                                                                SystemMode = _quickActionType,
                                                                PresenterType = global::Enums.SetTemperatureViewModelPresenterType.SingleZone
                                                            };
                                                            // An ActiveUntil such as "07:30" is taken as the next
                                                            // such time at the location; a date like "05/03/24"
                                                            // is read day first, as it was written; on failure
                                                            // no until time is sent.
                                                            if (!string.IsNullOrEmpty(ActiveUntil))
                                                            {
                                                                DateTime activeUntilDateTime;
                                                                if (DateTime.TryParseExact(ActiveUntil, "HH:mm", CultureInfo.CurrentCulture, DateTimeStyles.None, out activeUntilDateTime))
                                                                {
                                                                    var locationNow = DateTime.UtcNow.AddMinutes(LocationSettings.TimeOffsetMinutes);
                                                                    activeUntilDateTime = locationNow.Date + activeUntilDateTime.TimeOfDay;
                                                                    // Example: at location time 22:00 an ActiveUntil of
                                                                    // 07:30 first becomes today 07:30, which is earlier,
                                                                    // so it moves to tomorrow 07:30.
                                                                    if (activeUntilDateTime < locationNow)
                                                                    {
                                                                        activeUntilDateTime = activeUntilDateTime.AddDays(1);
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    // The two formats match the vacation forms that
                                                                    // UpdateZoneInformation writes; a failed parse
                                                                    // leaves DateTime.MinValue in the out value, which
                                                                    // the check below treats as no time.
                                                                    DateTime.TryParseExact(ActiveUntil, new[] { "dd/MM/yy @ HH:mm", "dd/MM/yy" }, CultureInfo.CurrentCulture, DateTimeStyles.None, out activeUntilDateTime);
                                                                }
                                                                if (activeUntilDateTime != DateTime.MinValue)
                                                                {
                                                                    parameters.SetUntilTime = activeUntilDateTime;
                                                                }
                                                                else
                                                                {
                                                                    parameters.SetUntilTime = null;
                                                                }
                                                            }
                                                            MvxMessenger.Publish(new AnalyticsTrackEventMessage(this, "Zone", "On click", "ZoneOverrideClick", 0));
                                                            ShowViewModel<SetTemperatureViewModel>(parameters);
                                                        }
        }


        public MyCommand ShowAlertsView
            =>
                new MyCommand(
                    () => ShowViewModel<SetTemperatureViewModel>());

        /// <summary>
        /// The returned task is not awaited, so an exception in ShowScheduleDetailView is not seen
        /// by the command; the trace line is written both here and in that method.
        /// </summary>
        public IMvxCommand ShowScheduleDetail => new MvxCommand(() =>
                                                  {
                                                      MvxTrace.Trace("ShowScheduleDetail");

                                                      ShowScheduleDetailView();
                                                  });

       /// <summary>
       /// Battery low does not block; only comm loss, which a zone refresh also sets for gateway
       /// communication alerts, and sensor failure do. The alert is shown here, so callers simply
       /// return on true.
       /// </summary>
       public bool ShouldDisplayCommsOrSensorAlert()
        {
            if (HasCommLostAlert || HasSensorFailureAlert)
            {
                _alert.ShowAlert("GenericWarning","ConnectionLostMessageSingleZone",AlertPopupType.OK); 
                return true;
            }
            return false;
        }

        public async Task ShowScheduleDetailView()
        {
            MvxTrace.Trace("ShowScheduleDetail");

            // Vacation and schedule loading are checked before faults, so those alerts take
            // priority over the fault alert.
            if (VacationModeActive())
            {
                //vacation mode is activated show popup
                return;
            }

            // Has the schedule been loaded?
            if (!IsScheduleLoaded)
            {
                // Three localised pieces are joined with a space and a period into the body of the
                // updating alert.
                var msg = "GenericUpdating".Local() + " " + "LocationScheduleOpen".Local() + ". " + "GenericRetry".Local();
                _alert.ShowAlert("GenericUpdating", msg, AlertPopupType.OK);
                return;
            }

            // if there are faults dont show
            if (ShouldDisplayCommsOrSensorAlert())
            {
                return;
            }

            // Is there a schedule?
            var response = await Mvx.Resolve<IScheduleCacheService>().LocationHasSchedules(RoomId);

            if (response)
            {
                // The same limits and deadband sent to the set-temperature screen go here, along
                // with the quick action as SystemMode.
                ShowViewModel<NaScheduleZoneDetailViewModel>(new NaScheduleZoneDetailViewModel.Parameters
                {
                    ZoneId = RoomId,
                    ZoneName = RoomName,
                    MinHeatPoint = MinHeatPoint,
                    MaxHeatPoint = MaxHeatPoint,
                    MinCoolPoint = MinCoolPoint,
                    MaxCoolPoint = MaxCoolPoint,
                    SetpointDeadband = SetpointDeadband,
                    SystemMode = QuickActionType
                });
            }
            else
            {
                // Uses a freshly resolved alert service rather than the _alert field.
                Mvx.Resolve<IAlert>().ShowAlert("ZoneScheduleNoDataError", "ZoneScheduleNoDataErrorMessage", AlertPopupType.OKSettingFailed);
            }
        }

        #endregion
        
        #endregion

        #region UpdateLocationState

        /// <summary>
        /// Turns an "HH:mm" string into today's local time using a UTC offset in minutes; the
        /// string must have at least two colon-separated numeric parts or Convert/Split indexing
        /// throws.
        /// </summary>
        private DateTime GetLocalTimeFromUtc(int offsetMinutes, string time)
        {
            var utcNow = DateTime.UtcNow;
            var localNow = utcNow.AddMinutes(offsetMinutes);
            var day = utcNow.Day;
            // Moves the day forward when the offset has already crossed into the next local day,
            // before the one-day step back below.
            if (localNow.Day > utcNow.Day)
            {
                day++;
            }

            var timeParts = time.Split(':');
            var localTime = new DateTime(utcNow.Year, utcNow.Month, day, Convert.ToInt32(timeParts[0]), Convert.ToInt32(timeParts[1]), 0);
            // Example: with an offset of 60 at 23:30 UTC on the 5th, local time is the 6th, so day
            // becomes 6; "07:30" gives the 6th at 07:30, one day back gives the 5th at 07:30, and
            // adding the offset returns the 5th at 08:30.
            localTime = localTime.AddDays(-1);

            return localTime.AddMinutes(offsetMinutes);
        }

        /// <summary>
        /// Only the first zone of the location is used; with no zones, the zone fields are left
        /// untouched but the fault toolbar and loading state are still updated.
        /// </summary>
        protected override void UpdateZoneInformation(LocationItemModel location)
        {
            var allZones = location.Zones;

            // location.Zones must not be null, since FirstOrDefault runs outside the try block; an
            // empty list gives a null zone.
            _zone = allZones.FirstOrDefault();

            if (_zone != null)
            {
                // Any exception inside is reported through SystemLoadingException, hides the
                // loader and returns early, so for that refresh the faults and toolbar icon are
                // not updated and SystemLoadingComplete is not called.
                try
                {
                    // Each refresh treats the zone as a heating zone, not hot water, before any
                    // setter below reads IsHotWaterCell.
                    IsHotWaterCell = false;
                    IsCollCell = LocationSettings.HeatingSystemType == HeatingSystemType.FancoilUnit;
                    // Fan coil heating counts as on for every quick action except SystemOff,
                    // including HeatingOff.
                    CollHeatingStatus = !(location.QuickActionStatus.QuickAction == QuickActionType.SystemOff);

                    // A zone with no temperature reading shows 128 as the current temperature, so
                    // bindings never see a null value.
                    CurrentTemperature = _zone.Temperature.HasValue ? Convert.ToDouble(_zone.Temperature) : SharedConfig.ConstZoneCurrentTempFailed;
                    
                    #region ZoneData

                    // The zone name is upper-cased for display; a null name throws and ends in the
                    // catch below.
                    RoomName = _zone.Name.ToUpper();

                    // This section requires a QuickActionType of SystemOff/HeatingOff to set the 
                    // target temperature to a default temp of -300.15 when the mode is HeatingOff/SystemOff                   
                    TargetHeatTemperature =
                        location.QuickActionStatus.QuickAction == QuickActionType.SystemOff ||
                        location.QuickActionStatus.QuickAction == QuickActionType.HeatingOff
                            ? SharedConfig.ConstSystemOff
                            : _zone.TargetHeatTemperature.HasValue
                                ? (double)_zone.TargetHeatTemperature.Value
                                : default(double?);


                    TargetCoolTemperature = _zone.TargetCoolTemperature.HasValue ? (double)_zone.TargetCoolTemperature.Value : default(double?);

                    GenericTargetTemperatureText = "GenericTargetTemperature".Local();

                    RoomId = _zone.Id;
                    // _setPointStatus is assigned before the setters below run, so the state and
                    // status text they build use this refresh's value.
                    _setPointStatus = _zone.SetPointStatus;
                    // QuickActionType is set before OverrideActive and HoldTemperaturePermanently;
                    // each setter rebuilds the room state and status text, so the final text
                    // reflects all three only after the last of them.
                    QuickActionType = location.QuickActionStatus.QuickAction;
                    OverrideActive = _zone.OverrideActive;
                    HoldTemperaturePermanently = _zone.HoldTemperaturePermanently;

                    // Setting min and max heat/cool set point values 
                    MinHeatPoint = Convert.ToDouble(_zone.MinHeatSetpoint);
                    MaxHeatPoint = Convert.ToDouble(_zone.MaxHeatSetpoint);
                    MinCoolPoint = Convert.ToDouble(_zone.MinCoolSetpoint);
                    MaxCoolPoint = Convert.ToDouble(_zone.MaxCoolSetpoint);
                    SetpointDeadband = _zone.SetpointDeadband.HasValue ? (double)_zone.SetpointDeadband.Value : default(double?); 

                    // update temperature and scheduling
                    DesiredTempText = GetTemperatureStateText(location, _zone);

                    DesiredHeatTempText = GetHeatTemperatureStateText(location, _zone);

                    DesiredCoolTempText = GetCoolTemperatureStateText(location, _zone);

                    // ActiveAlerts covers every fault of the location, while the three alert flags
                    // below come from this zone, with gateway communication alerts folded into
                    // comm loss.
                    ActiveAlerts = location.AllActiveFaults.Any();

                    // Gateway communication alerts count as a comm-lost alert for this zone, which
                    // also blocks editing through ShouldDisplayCommsOrSensorAlert.
                    HasCommLostAlert = _zone.HasCommLostAlert || HasGatewayCommunicationAlerts;
                    HasBatteryLowAlert = _zone.HasBatteryLowAlert;
                    HasSensorFailureAlert = _zone.HasSensorFailureAlert;

                    IsAlive = _zone.IsAlive;

                    SystemModeName = GetSystemModeName(location);
                    // The system mode name is set on every refresh, but shown only for locations
                    // with the thermostat view type.
                    IsSystemModeDisplayed = GetSystemModeVisibility(location);

                    IsFanModeDisplayed = GetFanModeVisibility(location);

                    if (_zone.CurrentFanSetting.HasValue)
                    {
                        FanModeName = GetFanModeName(_zone);
                        // The current fan setting is also written into the location settings; with
                        // no fan setting reported, FanModeName and that stored value keep their
                        // earlier state.
                        _locationSettings.FanModeStatus = _zone.CurrentFanSetting.Value;
                    }

                    // Example: a fan coil zone under SystemOff has CollHeatingStatus false, so its
                    // target is hidden; a conventional zone shows it unless the check below hides
                    // it for SystemOff or HeatingOff.
                    IsTargetTempDisplayed = IsCollCell ? CollHeatingStatus : !IsHotWaterCell;
                    if (QuickActionType == QuickActionType.SystemOff || QuickActionType == QuickActionType.HeatingOff)
                    {
                        IsTargetTempDisplayed = false;
                    }

                    // Recomputed here because the IsSystemOff and IsUnprogrammable setters each
                    // set it from one of the two flags only.
                    ShouldHideOverride = IsSystemOff || IsUnprogrammable;

                    // The next change time is shown only while a schedule drives the zone; away,
                    // heating off, Off and Manual keep the previous ActiveUntil value.
                    if (LocalQuickActionType != QuickActionType.AwayMode && LocalQuickActionType != QuickActionType.HeatingOff && _setPointStatus != SetpointStatus.Off && _setPointStatus != SetpointStatus.Manual)
                    {
                        // Updates next activation date
                        if (_zone.NextHeatSetPointTime.HasValue)
                        {
                            // NextHeatSetPointTime is shifted by the location offset in minutes;
                            // for example 06:30 with an offset of 60 shows as 07:30.
                            var time = _zone.NextHeatSetPointTime.Value.AddMinutes(LocationSettings.TimeOffsetMinutes);
                            if (_setPointStatus != SetpointStatus.VacationSchedule)
                            {
                                ActiveUntil = time.ToString("HH:mm");
                            }
                            else
                            {
                                // A vacation shows a date instead of a time, and legacy boiler
                                // controllers also get the time, for example "05/03/24 @ 07:30".
                                ActiveUntil = location.HeatingSystemType == HeatingSystemType.LegacyBoilerController ? time.ToString("dd/MM/yy @ HH:mm") : time.ToString("dd/MM/yy");
                            }                            
                        }
                    }
                    #endregion
                }
                catch (Exception e)
                {
                    SystemLoadingException(e.Message, _locationName);
                    IsLocationLoaderDisplayed = false;
                    return;
                }
            }

            // Faults are copied to AllActiveFaults even when the location has no zones.
            AllActiveFaults = location.AllActiveFaults;
            try
            {
                // A failure while publishing the toolbar icon is swallowed so that
                // SystemLoadingComplete and the loader reset still run.
                if (AllActiveFaults.Any())
                {
                    MvxMessenger.Publish(new ToolbarIconUpdateMessage(this, ToolbarButtonType.ActiveAlerts, true));
                }
                else
                {
                    MvxMessenger.Publish(new ToolbarIconUpdateMessage(this, ToolbarButtonType.ActiveAlerts, false));
                }
            }
            catch
            {
                // ignored
            }

            SystemLoadingComplete(false, "");
            IsLocationLoaderDisplayed = false;
        }

        /// <summary>
        /// Will show the schedule icon depending on the bound cloud schedule being programmable
        /// </summary>
        public override async void ToggleScheduleButtonVisibility()
        {
            var loCalScheduleCacheService = Mvx.Resolve<IScheduleCacheService>();
            // The lookup is skipped without _zone from a previous UpdateZoneInformation; only the
            // first schedule returned decides whether the zone is programmable.
            if (_zone != null)
            {
                var schedulesResponse = await loCalScheduleCacheService.GetScheduleByZoneId(_zone.Id);
                if (schedulesResponse.Status == ResponseStatus.Success && schedulesResponse.Content != null && schedulesResponse.Content.Any())
                {
                    // A failed schedule lookup leaves IsUnprogrammable as it was; Init sets it to
                    // true, so the override stays hidden until a lookup succeeds.
                    IsUnprogrammable = !schedulesResponse.Content[0].IsProgrammable;
                }
            }
            // The base version runs only after the awaited lookup, so it sees the updated
            // IsUnprogrammable; as an async void override, its caller does not wait for either.
            base.ToggleScheduleButtonVisibility();
        }
        
        /// <summary>
        /// Also sets _hasHeatAndCool as a side effect, without raising HasHeatAndCool; it is true
        /// only in heat-and-cool schedule mode, where this text is "-" and the separate heat and
        /// cool texts carry the values.
        /// </summary>
        private string GetTemperatureStateText(LocationItemModel location, ZoneItemModel zone)
        {
            _hasHeatAndCool = false;
            if (location.QuickActionStatus.QuickAction == QuickActionType.SystemOff)
            {
                return "RoomViewCollHeatingOffTitle".Local().ToUpper();
            }
            if (location.QuickActionStatus.QuickAction == QuickActionType.HeatingOff)
            {
                return "QuickActionTypeHeatingOff".Local();
            }
            switch (location.QuickActionStatus.QuickAction)
            {
                case QuickActionType.HeatAndCoolScheduleMode:
                    _hasHeatAndCool = true;
                    return "-";
                case QuickActionType.CoolingQuickActionMode:
                    return Convert.ToDouble(zone.TargetCoolTemperature).ToTempString();
                default:
                    return Convert.ToDouble(zone.TargetHeatTemperature).ToTempString();
            }
        }
        /// <summary>
        /// Empty outside heat-and-cool schedule mode, so the view shows a single combined target
        /// there.
        /// </summary>
        private static string GetHeatTemperatureStateText(LocationItemModel location, ZoneItemModel zone)
        {
            switch (location.QuickActionStatus.QuickAction)
            {
                case QuickActionType.HeatAndCoolScheduleMode:
                    return Convert.ToDouble(zone.TargetHeatTemperature).ToTempString();
            }
            return string.Empty;
        }

        private static string GetCoolTemperatureStateText(LocationItemModel location, ZoneItemModel zone)
        {
            switch (location.QuickActionStatus.QuickAction)
            {
                case QuickActionType.HeatAndCoolScheduleMode:
                    return Convert.ToDouble(zone.TargetCoolTemperature).ToTempString();
            }
            return string.Empty;
        }


        private string GetSystemModeName(LocationItemModel location)
        {
            var systemModeConverter = new SystemModeValueConverter();
            // Converts the location quick action with the same converter the system mode picker
            // uses; the result is not upper-cased.
            return systemModeConverter.Convert(location.QuickActionStatus.QuickAction, null, null, null).ToString();
        }

        private bool GetSystemModeVisibility(LocationItemModel location)
        {
            // display conditions
            // - only display system mode status if the thermostat and only thermostat is inside this location
            return location.LocationViewType == LocationViewType.Thermostat;
        }

        private string GetFanModeName(ZoneItemModel zone)
        {
            var fanModeConverter = new FanModeValueConverter();
            // Called only when the zone reports a current fan setting, so the converter always
            // gets a value.
            return fanModeConverter.Convert(zone.CurrentFanSetting, null, null, null).ToString();         
        }

        /// <summary>
        /// The fan mode row shows whenever any allowed fan mode list exists, even an empty one; the
        /// picker in EditFanSettings opens only with two or more.
        /// </summary>
        private bool GetFanModeVisibility(LocationItemModel location)
        {
            if (LocationSettings.AllowedFanModes != null)
            {
                return true;                
            }
            return false;
        }
        #endregion
        
        #region ViewModel Properties

        private ILocationSettings _locationSettings;
        private ZoneItemModel _zone;
        private string _roomName;
        private string _roomId;
        private QuickActionType _quickActionType;
        private double _currentTemperature;
        private double? _targetHeatTemperature;
        private double? _targetCoolTemperature;
        private TemperatureColor _temperatureBackgroundColor;
        private bool _activeAlerts;
        private int _activeFaultCurrentCount = 1;
        private bool _isTargetTempDisplayed;
        private string _genericTargetTemperatureText;
        private MvxColor _targetTemperatureColor;
        private bool _hasSensorFailureAlert;
        private bool _hasBatteryLowAlert;
        private bool _hasCommLostAlert;
        private List<AlertViewModel> _alerts;
        private string _activeUntil;
        private DateTime? _overrideActiveUntil;
        private string _nextSetPoint;
        private bool _scheduleActive;
        private bool _holdTemperaturePermanently;
        private bool _isUnprogrammable;
        private bool _scheduleAccessible = true;
        private bool _overrideActive;
        /// <summary>
        /// Has no property and raises no change; UpdateZoneInformation sets it from the zone, and
        /// CurrentRoomState, UpdateScheduleStatusText, VacationModeActive and the ActiveUntil logic
        /// read it.
        /// </summary>
        private SetpointStatus _setPointStatus;
        private string _scheduleStatusText;
        private WeatherViewModel _weatherViewModel;
        private ToolbarViewModel _toolbarViewModel;
        private bool _hasSchedule;
        private readonly IQuickActionsFacade _quickActionsFacade;

        #endregion

        #region Messenger Subscription Button

        private MvxSubscriptionToken _setStringChosenToken;
        private TypeOfBuilding _locationType;

        private MvxSubscriptionToken _cancelVacationModeToken;
        private readonly IZoneFacade _zoneFacade;
        private IAlert _alert;

        private bool _isCollCell;
        private bool _collHeatingStatus;

        #endregion

        #region ZoneItem OnView update
        
        bool _isHotWaterCell;
        bool _isAlive;
        DhwStatus _hotWaterStatus;
        private bool _isSystemOff;
        private bool _shouldHideOverride;
        private string _desiredTempText;
        private bool _hasHeatAndCool;
        private string _desiredHeatTempText;
        private string _desiredCoolTempText;
        private double _maxHeatPoint;
        private double _minHeatPoint;
        private double _maxCoolPoint;
        private double _minCoolPoint;
        private bool _isLocationLoaderDisplayed;
        private string _systemModeName = string.Empty;
        private bool _isSystemModeDisplayed;
        private string _fanModeName = string.Empty;
        private List<FanMode> _allowedFanSettings;
        private bool _isFanModeDisplayed;
        private double? _setpointDeadband;

        #endregion

        /// <summary>
        /// Navigation parameters for Init; MvvmCross builds them through the public parameterless
        /// constructor and the settable properties.
        /// </summary>
        public class Parameters
        {
            public Parameters()
            {
            }

            public string LocationId { get; set; }

            public string LocationName { get; set; }
            public string LocationCity { get; set; }
            public string LocationCountry { get; set; }
            public TypeOfBuilding LocationType { get; set; }

            public bool IsLoadFromSave { get; set; }
        }

        #region Public Methods
        /// <summary>
        /// Async void start-up: override controls start hidden and the zone counts as
        /// unprogrammable until the first refresh proves otherwise.
        /// </summary>
        public async void Init(Parameters parameters)
        {
            IsLocationLoaderDisplayed = true;
            LocationId = parameters.LocationId;
            // Throws if the LocationName parameter is null.
            LocationName = parameters.LocationName.ToUpper();
            LocationType = parameters.LocationType;
            IsLoadFromSave = parameters.IsLoadFromSave;
            // IsUnprogrammable is set before IsSystemOff, whose setter then sets
            // ShouldHideOverride; the explicit assignment after both keeps the override hidden
            // whatever that order does.
            IsUnprogrammable = true;
            IsSystemOff = true;
            ShouldHideOverride = true;

            // Listeners receive the upper-cased location name set just above.
            MvxMessenger.Publish(new LocationChangedMessage(LocationName, this));
            WeatherViewModel = new WeatherViewModel();
            // AutoNormal is neither away nor heating off, so the first zone refresh is allowed to
            // fill ActiveUntil from the next setpoint time.
            LocalQuickActionType = QuickActionType.AutoNormal;

            ToolbarViewModel = new ToolbarViewModel();

            // Awaited so that the alert count below is recalculated only after the first refresh
            // has set the alert flags.
            await UpdateLocationState();

            // Show active alerts icon
            SetActiveAlertCount();
        }
        #endregion
    }
}
