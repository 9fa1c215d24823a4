using MvvmCross.Core.ViewModels;
using System;
using System.Windows.Input;
using System.Threading.Tasks;
using Lantalia.App.Core.Resources.LocalStrings;
using MvvmCross.Plugins.Messenger;
using Lantalia.App.Core.Enums;
using SetTemperatureViewModelPresenterType = global::Enums.SetTemperatureViewModelPresenterType;
using Lantalia.DataServices.Facades.Models.Enums;
using Microsoft.AppCenter.Crashes;
using Honeywell.DataServices.Common.Facades.Models;
using Lantalia.DataServices.Facades.Models.RequestResponses.App;
using Lantalia.App.Core.Messages;
using Lantalia.App.Core.Helpers;
using System.Collections.Generic;
using Lantalia.App.Core.ViewModels.Schedule;
using Lantalia.DataServices.Facades.Models.Models;
using Lantalia.DataServices.Facades.Interfaces;
using System.Linq;
using Jallavik.Utilities;
using Jallavik.Plugins.Hud;
using Lantalia.App.Core.Services;
using IQuickActionService = Lantalia.App.Core.IQuickActionService;
using ExternalConfigurations;

namespace Lantalia.App.Core.ViewModels
{
    /// <summary>
    /// Inherits LocationBaseViewModel and overrides its UpdateZoneInformation and
    /// GetLocationViewEventParameters hooks to feed this single zone.
    /// </summary>
    public class ZoneDetailViewModel : LocationBaseViewModel
    {
        /// <summary>
        /// Used only by UpdateCollHeatingStatus, to send the permanent quick action for the whole
        /// system.
        /// </summary>
        readonly IQuickActionsFacade _quickActionsFacade;
        /// <summary>
        /// Formats temperatures for DesiredTempText and title-cases the target label. It must be
        /// assigned before any setter that evaluates CurrentRoomState, because that getter reaches
        /// it through TargetTemperatureLabelText.
        /// </summary>
        readonly IStringUtils _stringUtils;

        private bool _isSystemOff;
        private string _targetTemperatureLabelText;

        private string _roomName;
        private string _roomId;
        private QuickActionType _quickActionType;
        private double _currentTemperature;
        /// <summary>
        /// Null means the zone reported no heat target. For the hot water cell this holds an on or
        /// off constant, and for a room in Off or HeatingOff it holds a system-off constant.
        /// </summary>
        private double? _targetHeatTemperature;
        private double? _targetCoolTemperature;
        private bool _activeAlerts;
        /// <summary>
        /// The sum of the three alert flags, recounted by SetActiveAlertCount each time one of
        /// those flags is assigned.
        /// </summary>
        private int _activeFaultCurrentCount;
        private bool _hasSensorFailureAlert;
        private bool _hasBatteryLowAlert;
        private bool _hasCommLostAlert;
        private List<AlertViewModel> _alerts;
        /// <summary>
        /// The until-time as display text. The refresh methods write it as "HH:mm", and
        /// NavigateToSetRoomTemperature parses it back into a DateTime for the picker.
        /// </summary>
        private string _activeUntil;
        /// <summary>
        /// The full until-time. Only the hot water refresh path fills it, and it is handed to the
        /// hot water picker as SetUntilTime.
        /// </summary>
        private DateTime? _overrideActiveUntil;
        private string _nextSetPoint;
        private bool _scheduleActive;
        private bool _holdTemperaturePermanently;
        private bool _overrideActive;
        private string _scheduleStatusText;
        private bool _hasSchedule;
        private bool _isCollCell;
        private bool _collHeatingStatus;
        private bool _isHudDisplayed;
        private bool _isHotWaterCell;
        private bool _isAlive;
        private DhwStatus _hotWaterStatus;
        private string _desiredTempTextShort;
        private string _desiredTempText;
        private double _maxHeatPoint;
        private double _minHeatPoint;
        private double _maxCoolPoint;
        private double _minCoolPoint;
        private string _genericTargetTemperatureText;
        /// <summary>
        /// Holds two entries, keyed by the names of RoomInfoKeys.RoomState and
        /// RoomInfoKeys.RoomStateText, which the cascading setters rewrite in place. It must never
        /// be null, because those writes call ContainsKey on it directly.
        /// </summary>
        private Dictionary<string, object> _roomInfo = new Dictionary<string, object>();
        private string _targetTemperatureAccessibilityLabelText = string.Empty;
        private bool _isTargetTempDisplayed;


        /// <summary>
        /// Stores the two services that this class uses itself and passes the rest to the base view
        /// model.
        /// </summary>
        public ZoneDetailViewModel(IBaseIoCContainer baseIoCContainer,
                                   IQuickActionsFacade quickActionsFacade,
                                   IActiveAlertService activeAlertService,
                                   ILocationFacade locationFacade,
                                   IModalDisplay modalDisplay,
                                   IQuickActionService quickActionService,
                                   IDateUtils dateUtils,
                                   IStringUtils stringUtils)
                                : base(baseIoCContainer, activeAlertService, locationFacade, modalDisplay, quickActionService, dateUtils)
        {
            _quickActionsFacade = quickActionsFacade;
            _stringUtils = stringUtils;
            // Comes after _stringUtils is stored, because the ActiveUntil setter evaluates
            // CurrentRoomState, and for a non-hot-water cell that getter sets
            // TargetTemperatureLabelText, which calls _stringUtils.ToTitleCase. This first
            // assignment also seeds RoomInfo with both keys and an initial ScheduleStatusText.
            ActiveUntil = string.Empty;
        }

        /// <summary>
        /// Summarises the identity and schedule flags on one line, for example "RoomId: 5,
        /// RoomName: LOUNGE, QuickActionType: Economy, ScheduleActive:False, HoldTempPerm: False".
        /// </summary>
        public override string ToString()
        {
            return string.Format("RoomId: {0}, RoomName: {1}, QuickActionType: {2}, ScheduleActive:{3}, HoldTempPerm: {4} ", RoomId, RoomName, QuickActionType, ScheduleActive, HoldTemperaturePermanently);
        }

        /// <summary>
        /// Takes a snapshot of the displayed values so that Init can restore them. The alert flags,
        /// Alerts, OverrideActiveUntil and IsTargetTempDisplayed are not copied; Init derives
        /// IsTargetTempDisplayed again from the cell kind and the mode.
        /// </summary>
        public RoomViewModelState GetState()
        {
            return new RoomViewModelState
            {
                IsHotWaterCell = IsHotWaterCell,
                HotWaterStatus = HotWaterStatus,
                QuickActionType = QuickActionType,
                CurrentTemperature = CurrentTemperature,
                TargetHeatTemperature = TargetHeatTemperature,
                TargetCoolTemperature = TargetCoolTemperature,
                DesiredTempText = DesiredTempText,
                DesiredTempTextShort = DesiredTempTextShort,
                GenericTargetTemperatureText = GenericTargetTemperatureText,
                RoomName = RoomName,
                RoomId = RoomId,
                OverrideActive = OverrideActive,
                HoldTemperaturePermanently = HoldTemperaturePermanently,
                ScheduleStatusText = ScheduleStatusText,
                ActiveUtil = ActiveUntil,
                MaxHeatPoint = MaxHeatPoint,
                MinHeatPoint = MinHeatPoint,
                MinCoolPoint = MinCoolPoint,
                MaxCoolPoint = MaxCoolPoint,
                IsCollCell = IsCollCell,
                HasSchedule = HasSchedule,
                CollHeatingStatus = CollHeatingStatus,
                IsAlive = IsAlive,
                IsSystemOff = IsSystemOff
            };
        }

        /// <summary>
        /// Restores a snapshot made by GetState. IsHotWaterCell is copied first, so the
        /// QuickActionType, OverrideActive, HoldTemperaturePermanently and ActiveUntil setters that
        /// follow compute RoomInfo and ScheduleStatusText for the right kind of cell. Each of those
        /// setters recomputes both, so the last assignment decides the final values.
        /// </summary>
        public void Init(RoomViewModelState roomState)
        {
            IsHotWaterCell = roomState.IsHotWaterCell;
            HotWaterStatus = roomState.HotWaterStatus;
            QuickActionType = roomState.QuickActionType;
            CurrentTemperature = roomState.CurrentTemperature;
            TargetHeatTemperature = roomState.TargetHeatTemperature;
            TargetCoolTemperature = roomState.TargetCoolTemperature;
            // Assigned after TargetHeatTemperature and HotWaterStatus, whose setters regenerate
            // DesiredTempText from LocationSettings, so the text from the snapshot is the one that
            // remains.
            DesiredTempText = roomState.DesiredTempText;
            DesiredTempTextShort = roomState.DesiredTempTextShort;
            GenericTargetTemperatureText = roomState.GenericTargetTemperatureText;
            RoomName = roomState.RoomName;
            RoomId = roomState.RoomId;
            OverrideActive = roomState.OverrideActive;
            HoldTemperaturePermanently = roomState.HoldTemperaturePermanently;
            // The snapshot's status text does not last: the ActiveUntil assignment that follows
            // rebuilds ScheduleStatusText from the restored flags.
            ScheduleStatusText = roomState.ScheduleStatusText;
            ActiveUntil = roomState.ActiveUtil;
            MaxHeatPoint = roomState.MaxHeatPoint;
            MinHeatPoint = roomState.MinHeatPoint;
            MaxCoolPoint = roomState.MaxCoolPoint;
            MinCoolPoint = roomState.MinCoolPoint;
            IsCollCell = roomState.IsCollCell;
            HasSchedule = roomState.HasSchedule;
            CollHeatingStatus = roomState.CollHeatingStatus;
            // A hot water cell never shows a target, and a room hides it in Off or HeatingOff. For
            // example, a room in Economy gives true, a room in HeatingOff gives false, and a hot
            // water cell in Economy gives false.
            IsTargetTempDisplayed = roomState.IsHotWaterCell ? false : roomState.QuickActionType == QuickActionType.Off || roomState.QuickActionType == QuickActionType.HeatingOff ? false : true;
            IsAlive = roomState.IsAlive;
            // Assigned after QuickActionType, whose setter already derived IsSystemOff, so the
            // value from the snapshot overrides the derived one.
            IsSystemOff = roomState.IsSystemOff;
        }

        public bool IsTargetTempDisplayed
        {
            get { return _isTargetTempDisplayed; }
            set { SetProperty(ref _isTargetTempDisplayed, value); }
        }

        public string GenericTargetTemperatureText
        {
            get
            { return _genericTargetTemperatureText; }
            set
            { SetProperty(ref _genericTargetTemperatureText, value); }
        }

        /// <summary>
        /// Derives the display state by a fixed priority. For hot water the order is Away, then a
        /// temporary override (OverrideActive without a permanent hold), then a permanent hold,
        /// then DayOff, and Auto otherwise. For a room, Off and HeatingOff come first, then the
        /// same Away and override checks, then a switch on the mode. Reading this getter for a room
        /// also rewrites TargetTemperatureLabelText.
        /// </summary>
        public RoomState CurrentRoomState
        {
            get
            {
                if (_isHotWaterCell)
                {
                    if (QuickActionType == QuickActionType.Away)
                    {
                        return RoomState.Away;
                    }

                    if (OverrideActive && !HoldTemperaturePermanently)
                    {
                        return RoomState.TempOveride;
                    }

                    // A permanent hold wins even when OverrideActive is false.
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

                // Runs on every read, including the reads made by SetRoomStateToDictionary inside
                // each cascading setter, so the label follows every mode change: it is blank in
                // Off and HeatingOff and the generic target label otherwise.
                if (QuickActionType == QuickActionType.Off || QuickActionType == QuickActionType.HeatingOff)
                {
                    TargetTemperatureLabelText = string.Empty;

                }
                else
                {
                    TargetTemperatureLabelText = LocalStrings.GenericTargetTemperature;
                }

                if (QuickActionType == QuickActionType.Off)
                {
                    return RoomState.Off;
                }

                if (QuickActionType == QuickActionType.HeatingOff)
                {
                    return RoomState.HeatingOff;
                }

                if (QuickActionType == QuickActionType.Away)
                {
                    return RoomState.Away;
                }

                // Example: OverrideActive true with the hold false gives TempOveride, while a hold
                // of true gives PermOverride whatever OverrideActive is.
                if (OverrideActive && !HoldTemperaturePermanently)
                {
                    return RoomState.TempOveride;
                }

                if (HoldTemperaturePermanently)
                {
                    return RoomState.PermOverride;
                }

                switch (QuickActionType)
                {
                    case QuickActionType.BackToSchedule:
                        return RoomState.Auto;
                    case QuickActionType.Economy:
                        return RoomState.AutoWithEco;
                    case QuickActionType.DayOff:
                        return RoomState.DayOff;
                    case QuickActionType.Custom:
                        return RoomState.Custom;
                    // This is the mode that UpdateCollHeatingStatus sends to switch heating back
                    // on, and it is shown as Heat.
                    case QuickActionType.DhwFullyInDrStopped:
                        return RoomState.Heat;
                    // BackToSchedule and any mode not listed fall back to Auto.
                    default:
                        return RoomState.Auto;
                }
            }
        }

        /// <summary>
        /// Replacing the dictionary through this setter is allowed, but the new value must not be
        /// null because the cascading setters mutate it.
        /// </summary>
        public Dictionary<string, object> RoomInfo
        {
            get { return _roomInfo; }
            set { SetProperty(ref _roomInfo, value); }
        }

        public bool IsSystemOff
        {
            get { return _isSystemOff; }
            set { SetProperty(ref _isSystemOff, value); }
        }

        /// <summary>
        /// Raises a change even when the text is unchanged, and keeps the accessibility label in
        /// step as the title-cased form of the same value.
        /// </summary>
        public string TargetTemperatureLabelText
        {
            get { return _targetTemperatureLabelText; }
            set
            {
                _targetTemperatureLabelText = value;
                RaisePropertyChanged(() => TargetTemperatureLabelText);
                TargetTemperatureAccessibilityLabelText = _stringUtils.ToTitleCase(value);
            }
        }

        public string TargetTemperatureAccessibilityLabelText
        {
            get { return _targetTemperatureAccessibilityLabelText; }
            set { SetProperty(ref _targetTemperatureAccessibilityLabelText, value); }
        }

        public string RoomName
        {
            get { return _roomName; }
            set { SetProperty(ref _roomName, value); }
        }

        public string RoomId
        {
            get { return _roomId; }
            set { SetProperty(ref _roomId, value); }
        }

        /// <summary>
        /// Stores the field before the cascade so that CurrentRoomState and
        /// UpdateScheduleStatusText see the new mode. IsSystemOff is true only for a non-hot-water
        /// cell in Off or HeatingOff, so a hot water cell in Off still gives false. This setter
        /// does not regenerate DesiredTempText.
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
                IsSystemOff = !_isHotWaterCell && (_quickActionType == QuickActionType.HeatingOff || _quickActionType == QuickActionType.Off);
            }
        }

        public double CurrentTemperature
        {
            get { return _currentTemperature; }
            set { SetProperty(ref _currentTemperature, value); }
        }

        /// <summary>
        /// Always raises a change and rebuilds DesiredTempText, using whatever mode, cell kind and
        /// Coll status were already assigned.
        /// </summary>
        public double? TargetHeatTemperature
        {
            get { return _targetHeatTemperature; }
            set
            {
                _targetHeatTemperature = value;
                RaisePropertyChanged(() => TargetHeatTemperature);
                UpdateDesiredText();
            }
        }

        public double? TargetCoolTemperature
        {
            get { return _targetCoolTemperature; }
            set { SetProperty(ref _targetCoolTemperature, value); }
        }

        public bool ActiveAlerts
        {
            get { return _activeAlerts; }
            set { SetProperty(ref _activeAlerts, value); }
        }

        public int ActiveFaultCurrentCount
        {
            get { return _activeFaultCurrentCount; }
            set { SetProperty(ref _activeFaultCurrentCount, value); }
        }

        /// <summary>
        /// Recounts ActiveFaultCurrentCount before raising this flag's own change. The battery and
        /// comm-lost flags below follow the same pattern.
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

        public List<AlertViewModel> Alerts
        {
            get { return _alerts; }
            set { SetProperty(ref _alerts, value); }
        }

        /// <summary>
        /// Runs the full cascade because the temporary-override status text embeds this value after
        /// LocationScheduleActiveToText and a space.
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

        public DateTime? OverrideActiveUntil
        {
            get { return _overrideActiveUntil; }
            set { SetProperty(ref _overrideActiveUntil, value); }
        }

        public string NextSetPoint
        {
            get { return _nextSetPoint; }
            set { SetProperty(ref _nextSetPoint, value); }
        }

        /// <summary>
        /// Runs the same recompute cascade as the other mode and override flags.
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

        /// <summary>
        /// A true value here makes CurrentRoomState report PermOverride and selects
        /// GenericScheduleOverride as the status text, in both the room and hot water branches.
        /// </summary>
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

        public bool OverrideActive
        {
            get { return _overrideActive; }
            set
            {
                _overrideActive = value;
                RaisePropertyChanged(() => OverrideActive);
                SetRoomStateToDictionary();
                RaisePropertyChanged(() => CurrentRoomState);
                UpdateScheduleStatusText();
            }
        }

        /// <summary>
        /// Writes the text into RoomInfo before notifying, so listeners that read RoomInfo on the
        /// change see the new value. UpdateScheduleStatusText may assign several times in one call,
        /// and each assignment rewrites the dictionary and raises a change.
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

        /// <summary>
        /// Supplied by the owner of this view model to provide analytics parameters.
        /// GetLocationViewEventParameters returns null while it is unset.
        /// </summary>
        public Func<Dictionary<string, string>> GetLocationViewEventParametersAction { get; set; }

        /// <summary>
        /// Builds the status line from the same flags as CurrentRoomState, in the same priority
        /// order. Most results are upper-cased, but the hot water texts and the room Away text keep
        /// the casing of the localised strings. The method is virtual, so derived view models may
        /// replace the wording.
        /// </summary>
        public virtual void UpdateScheduleStatusText()
        {
            if (_isHotWaterCell)
            {
                if (QuickActionType == QuickActionType.Away)
                {
                    ScheduleStatusText = LocalStrings.LocationAwayModeActive;
                    return;
                }

                if (OverrideActive)
                {
                    if (HoldTemperaturePermanently)
                    {
                        ScheduleStatusText = LocalStrings.GenericScheduleOverride;
                        return;
                    }


                    // A temporary override gives the localised prefix, a space, then ActiveUntil,
                    // for example the prefix followed by " 17:30". When ActiveUntil is empty, the
                    // text ends with the space.
                    ScheduleStatusText = LocalStrings.LocationScheduleActiveToText + " " + ActiveUntil;
                    return;

                }

                if (QuickActionType == QuickActionType.DayOff)
                {
                    ScheduleStatusText = LocalStrings.LocationDayOffModeActive;
                    return;
                }

                // With no mode text the result stays empty; upper-casing an empty string leaves it
                // empty.
                ScheduleStatusText = string.Empty;
                ScheduleStatusText = ScheduleStatusText.ToUpper();
                return;
            }

            // Off and HeatingOff share one upper-cased heating-off message, and this check comes
            // before Away and the override checks.
            if (QuickActionType == QuickActionType.HeatingOff || QuickActionType == QuickActionType.Off)
            {
                ScheduleStatusText = LocalStrings.LocationHeatingOffQuickMode.ToUpper();
                return;
            }

            if (QuickActionType == QuickActionType.Away)
            {
                ScheduleStatusText = LocalStrings.LocationAwayModeActive;
                return;
            }

            if (OverrideActive)
            {
                if (HoldTemperaturePermanently)
                {
                    ScheduleStatusText = LocalStrings.GenericScheduleOverride;
                }
                else
                {
                    ScheduleStatusText = LocalStrings.LocationScheduleActiveToText + " " + ActiveUntil;
                }
                ScheduleStatusText = ScheduleStatusText.ToUpper();
                return;
            }

            // Cleared first so that modes outside the switch, such as BackToSchedule, end with
            // empty text instead of keeping a value from an earlier call.
            ScheduleStatusText = string.Empty;

            switch (QuickActionType)
            {
                case QuickActionType.Economy:
                    ScheduleStatusText = LocalStrings.LocationEconomyModeActive;
                    break;
                case QuickActionType.DayOff:
                    ScheduleStatusText = LocalStrings.LocationDayOffModeActive;
                    break;
                case QuickActionType.Custom:
                    ScheduleStatusText = LocalStrings.LocationCustomModeActive;
                    break;
            }

            // Example: Economy gives the economy message upper-cased, and BackToSchedule gives an
            // empty string.
            ScheduleStatusText = ScheduleStatusText.ToUpper();
        }

        public bool HasSchedule
        {
            get { return _hasSchedule; }
            set { SetProperty(ref _hasSchedule, value); }
        }

        public bool IsCollCell
        {
            get { return _isCollCell; }
            set { SetProperty(ref _isCollCell, value); }
        }

        public bool CollHeatingStatus
        {
            get { return _collHeatingStatus; }
            set { SetProperty(ref _collHeatingStatus, value); }
        }

        /// <summary>
        /// Tied to the global spinner: true shows it with the processing text and false dismisses
        /// it. The setter acts even when the value is unchanged, so every true needs a matching
        /// false.
        /// </summary>
        public bool IsHudDisplayed
        {
            get { return _isHudDisplayed; }
            set
            {
                _isHudDisplayed = value;
                RaisePropertyChanged(() => IsHudDisplayed);
                if (_isHudDisplayed)
                    Hud.Show(LocalStrings.GenericProcessing, HudType.Spinner);
                else
                    Hud.Dismiss();
            }
        }

        /// <summary>
        /// Each read builds a new command, which closes this view model through the navigation
        /// service.
        /// </summary>
        public ICommand Close
        {
            get
            {
                return new MvxCommand(() =>
                {
                    NavigationService.Close(this);
                });
            }
        }

        /// <summary>
        /// Wraps UpdateCollHeatingStatus. Because that method is async void, the command returns
        /// before the server call finishes.
        /// </summary>
        public MvxCommand SetColHeatingStatus
        {
            get
            {
                return new MvxCommand(UpdateCollHeatingStatus);
            }
        }

        /// <summary>
        /// Shows the sensor fault explanation. The battery and communication commands below differ
        /// only in their strings.
        /// </summary>
        public ICommand ShowHasSensorFaultDescription
        {
            get
            {
                return new MvxAsyncCommand(async () =>
                {
                    await AlertService.ShowAsync(LocalStrings.ActiveFaultGenericSensorFaultTitle, LocalStrings.AlertSensorFaultDescription, LocalStrings.GenericOK);
                });
            }
        }

        public ICommand ShowHasBatteryFaultDescription
        {
            get
            {
                return new MvxAsyncCommand(async () =>
                {
                    await AlertService.ShowAsync(LocalStrings.ActiveFaultGenericLowBatteryTitle, LocalStrings.AlertBatteryFaultDescription, LocalStrings.GenericOK);
                });
            }
        }

        public ICommand ShowHasCommFaultDescription
        {
            get
            {
                return new MvxAsyncCommand(async () =>
                {
                    await AlertService.ShowAsync(LocalStrings.ActiveFaultGenericLostCommunicationTitle, LocalStrings.AlertCommsFaultDescription, LocalStrings.GenericOK);
                });
            }
        }

        /// <summary>
        /// Toggles the whole system for a Coll setup. While CollHeatingStatus is true it sends Off,
        /// otherwise DhwFullyInDrStopped, always as a permanent quick action addressed by the
        /// system device id and the current tokens. It does not change CollHeatingStatus itself.
        /// Success is announced with TemperatureOrQuickActionChangedMessage, so a later refresh
        /// through UpdateZone brings back the new state. Being async void, it does not pass
        /// exceptions back to its caller.
        /// </summary>
        public async void UpdateCollHeatingStatus()
        {
            IsHudDisplayed = true;
            QuickActionRequestPutBySystemId request = new QuickActionRequestPutBySystemId
            {
                SystemId = LocationSettings.SystemDeviceId,
                AccessToken = CoreConfigSettings.AccessTokenInMemory,
                RefreshToken = LocalDataStore.GetCurrentRefreshToken(),
                QuickAction = CollHeatingStatus ? QuickActionType.Off : QuickActionType.DhwFullyInDrStopped,
                Permanent = true
            };

            // Only the server call sits between these two indicator calls.
            NetworkActivityIndicatorManager.Instance.ShowiOSNetworkActivity(this, true);
            ResponseData<CommTask> quickActionResponse = await _quickActionsFacade.PutQuickActionByLocationId(request);
            NetworkActivityIndicatorManager.Instance.ShowiOSNetworkActivity(this, false);

            // On success the response's OAuth tokens are stored if needed. A success with no
            // CommTask content is still treated as a failed update: it publishes a Failed
            // QuickActionSettingsMessage and shows an error.
            if (quickActionResponse.Status == ResponseStatus.Success)
            {
                CommTask commTask = quickActionResponse.Content;
                UpdateOAuthTokensIfRequired(quickActionResponse);
                if (commTask != null)
                {
                    MvxMessenger.Publish(new TemperatureOrQuickActionChangedMessage(this));
                }
                else
                {
                    MvxMessenger.Publish(new QuickActionSettingsMessage(this, QuickActionSettingsMessage.QuickActionSettingsState.Failed));
                    await AlertService.ShowAsync(
                        LocalStrings.GenericErrorUpdating,
                        LocalStrings.SetQuickActionErrorUpdatingMessage,
                        LocalStrings.GenericOK);
                }
                // Hidden only after any error dialog has been awaited, so the spinner stays
                // visible underneath the dialog until then.
                IsHudDisplayed = false;
            }
            else if (quickActionResponse.Status == ResponseStatus.Failure)
            {
                // The spinner is dismissed directly, before any dialog appears. Setting
                // IsHudDisplayed to false at the end brings the flag back in line with it.
                Hud.Dismiss();

                // Only the first error entry drives the handling, and its code is logged as a
                // warning.
                ErrorResponse errorResponse = quickActionResponse.ErrorResponse[0];
                LoggerHelper.Warning(string.Format("{0}", errorResponse.Code));

                // Melralix status handling runs before the error-code switch; when it handles the
                // response, no code-specific dialog is shown.
                var melralixStatusHandled = await HandleMelralixStatus(quickActionResponse.MelralixStatus);
                if (!melralixStatusHandled)
                {
                    switch (errorResponse.Code)
                    {
                        // Maintenance mode closes this screen before showing the maintenance view.
                        case ErrorCode.ScheduleMaintenanceModeActive:
                            NavigationService.Close(this);
                            ShowMaintenanceModeViewModel();
                            break;
                        // ElementAlreadyExists shows the warning wording, while StaleData below
                        // shows the error wording.
                        case ErrorCode.ElementAlreadyExists:
                            await AlertService.ShowAsync(
                               LocalStrings.GenericErrorUpdating,
                               LocalStrings.SetQuickActionWarningUpdatingMessage,
                               LocalStrings.GenericOK);
                            break;

                        case ErrorCode.StaleData:
                            await AlertService.ShowAsync(
                               LocalStrings.GenericErrorUpdating,
                               LocalStrings.SetQuickActionErrorUpdatingMessage,
                               LocalStrings.GenericOK);
                            break;

                        // UnAuthorized and an unaccepted EULA are passed to shared handlers
                        // instead of showing a dialog.
                        case ErrorCode.UnAuthorized:
                            HandleUnAuthorisedError();
                            break;

                        case ErrorCode.CompanyEulaNotAccepted:
                            ShowEulaViewIfNotShowing();
                            break;

                        default:
                            await AlertService.ShowAsync(
                                LocalStrings.GenericServerErrorMessageTitle,
                                LocalStrings.GenericServerErrorMessage,
                                LocalStrings.GenericOK);
                            break;
                    }
                }
                IsHudDisplayed = false;
            }
        }

        /// <summary>
        /// Regenerates DesiredTempText but not CurrentRoomState or ScheduleStatusText, which is why
        /// the refresh methods and Init set it before the mode and override flags.
        /// </summary>
        public bool IsHotWaterCell
        {
            get { return _isHotWaterCell; }
            set { _isHotWaterCell = value; RaisePropertyChanged(() => IsHotWaterCell); UpdateDesiredText(); }
        }

        public bool IsAlive
        {
            get { return _isAlive; }
            set { SetProperty(ref _isAlive, value); }
        }

        /// <summary>
        /// Regenerates DesiredTempText, which reads this status for a BoilerEvohome hot water cell.
        /// </summary>
        public DhwStatus HotWaterStatus
        {
            get { return _hotWaterStatus; }
            set { _hotWaterStatus = value; RaisePropertyChanged(() => HotWaterStatus); UpdateDesiredText(); }
        }

        public string DesiredTempTextShort
        {
            get { return _desiredTempTextShort; }
            set { SetProperty(ref _desiredTempTextShort, value); }
        }

        public string DesiredTempText
        {
            get { return _desiredTempText; }
            set { SetProperty(ref _desiredTempText, value); }
        }

        public void UpdateDesiredText()
        {
            if (LocationSettings != null)
            {
                switch (LocationSettings.HeatingSystemType)
                {
                    case HeatingSystemType.BoilerEvohome:
                        if (IsHotWaterCell)
                        {
                            DesiredTempTextShort = DesiredTempText = HotWaterStatus == DhwStatus.DhwOn ? LocalStrings.GenericOn.ToUpper() : LocalStrings.GenericOff.ToUpper();
                        }
                        else
                        {
                            DesiredTempText = QuickActionType == QuickActionType.Off ? LocalStrings.RoomViewCollHeatingOffTitle
                            :
                            QuickActionType == QuickActionType.HeatingOff ? LocalStrings.QuickActionTypeHeatingOff
                            : _stringUtils.ToTempString(Convert.ToDouble(TargetHeatTemperature));
                        }
                        break;
                    case HeatingSystemType.Coll:
                        DesiredTempText = CollHeatingStatus ? _stringUtils.ToTempString(Convert.ToDouble(TargetHeatTemperature)) : LocalStrings.GenericOff.ToUpper();
                        break;
                }
            }
        }

        public double MaxHeatPoint
        {
            get { return _maxHeatPoint; }
            set { SetProperty(ref _maxHeatPoint, value); }
        }

        public double MinHeatPoint
        {
            get { return _minHeatPoint; }
            set { SetProperty(ref _minHeatPoint, value); }
        }

        public double MaxCoolPoint
        {
            get { return _maxCoolPoint; }
            set { SetProperty(ref _maxCoolPoint, value); }
        }

        public double MinCoolPoint
        {
            get { return _minCoolPoint; }
            set { SetProperty(ref _minCoolPoint, value); }
        }

        /// <summary>
        /// Returns true when it has shown a blocking dialog. The checks run in this order: lost
        /// communication or sensor failure (the hot water cell gets its own wording), then a Coll
        /// room with heating off, then a non-hot-water zone in HeatingOff or Away. For example, a
        /// Coll room with CollHeatingStatus false and no alerts gets the Coll heating-off dialog,
        /// while a hot water cell in Away with no alerts and IsCollCell false returns false.
        /// </summary>
        public async Task<bool> WarnIfSetRoomTemperatureUnavailable()
        {
            if (HasCommLostAlert || HasSensorFailureAlert)
            {
                var message = IsHotWaterCell ? LocalStrings.ConnectionLostMessageDHW : LocalStrings.ConnectionLostMessage;

                await AlertService.ShowAsync(LocalStrings.GenericWarning, message, LocalStrings.GenericOK);
                return true;
            }

            if (!CollHeatingStatus && IsCollCell)
            {
                await AlertService.ShowAsync(LocalStrings.RoomViewCollHeatingOffTitle, LocalStrings.RoomViewCollHeatingOffMessage, LocalStrings.GenericOK);
                return true;
            }

            if (!IsHotWaterCell && (QuickActionType == QuickActionType.HeatingOff || QuickActionType == QuickActionType.Away))
            {
                var message = QuickActionType == QuickActionType.HeatingOff ? LocalStrings.LocationHeatingOffActivePopupMessage : LocalStrings.LocationAwayActivePopupMessage;

                await AlertService.ShowAsync(LocalStrings.LocationQuickActionActivePopupMessageTitle,
                    message,
                    LocalStrings.GenericOK);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Opens the hot water picker or the temperature picker with the current values, recording
        /// a location view event before navigating.
        /// </summary>
        public void NavigateToSetRoomTemperature()
        {
            if (IsHotWaterCell)
            {
                SetHotWaterViewModel.Parameters setHotWaterParameters = new SetHotWaterViewModel.Parameters
                {
                    DeviceId = _roomId,
                    HoldTemperaturePermanently = _holdTemperaturePermanently,
                    HotWaterStatus = HotWaterStatus,
                    SetUntilTime = OverrideActiveUntil,
                    PresenterType = SetTemperatureViewModelPresenterType.RoomView,
                    OverrideActive = _overrideActive
                };

                // The label is passed only when the until text is not empty.
                if (ActiveUntil != string.Empty)
                {
                    setHotWaterParameters.SetUntilLabelText = ActiveUntil;
                }

                TrackLocationViewEvent("Open Hot Water Status Picker", null);

                NavigationService.Navigate<SetHotWaterViewModel>(setHotWaterParameters);
            }
            else
            {
                SetTemperatureViewModel.Parameters setTemperatureParameters = new SetTemperatureViewModel.Parameters
                {
                    DeviceId = _roomId,
                    HoldTemperaturePermanently = _holdTemperaturePermanently,
                    TargetHeatTemperature = _targetHeatTemperature,
                    MinHeatSetPoint = _minHeatPoint,
                    MaxHeatSetPoint = _maxHeatPoint,
                    TargetCoolTemperature = _targetCoolTemperature,
                    MinCoolSetPoint = _minCoolPoint,
                    MaxCoolSetPoint = _maxCoolPoint,
                    SetPointSetUntil = _activeUntil,
                    SystemMode = _quickActionType,
                    PresenterType = SetTemperatureViewModelPresenterType.RoomView,
                    OverrideActive = _overrideActive
                };

                // ActiveUntil holds only a time such as "17:30"; DateTime.TryParse places that
                // time on the current date. A failed parse leaves DateTime.MinValue, which is
                // passed on as null. When ActiveUntil is empty, SetUntilTime is not assigned here.
                if (!string.IsNullOrEmpty(ActiveUntil))
                {
                    DateTime.TryParse(ActiveUntil, out DateTime activeUntil);

                    if (activeUntil != DateTime.MinValue)
                    {
                        setTemperatureParameters.SetUntilTime = activeUntil;
                    }
                    else
                    {
                        setTemperatureParameters.SetUntilTime = null;
                    }
                }
                TrackLocationViewEvent("Open Temperature Picker", null);


                NavigationService.Navigate<SetTemperatureViewModel>(setTemperatureParameters);
            }
        }

        /// <summary>
        /// Navigation happens only when no warning dialog was shown.
        /// </summary>
        public MvxAsyncCommand SetRoomTemperature
        {
            get
            {
                return new MvxAsyncCommand(async () =>
                {
                    if (!await WarnIfSetRoomTemperatureUnavailable())
                    {
                        NavigateToSetRoomTemperature();
                    }
                });
            }
        }

        /// <summary>
        /// Records the temperature-picker event and opens SetTemperatureViewModel without any
        /// parameters.
        /// </summary>
        public MvxCommand ShowAlertsView
        {
            get
            {
                return new MvxCommand(() =>
                {
                    TrackLocationViewEvent("Open Temperature Picker", null);
                    NavigationService.Navigate<SetTemperatureViewModel>();
                });
            }
        }

        /// <summary>
        /// Traces the command name, then delegates to ShowScheduleDetailView without awaiting it.
        /// </summary>
        public IMvxCommand ShowScheduleDetail
        {
            get
            {
                return new MvxCommand(() =>
                {
                    Logger.Trace(nameof(ShowScheduleDetail));
                    ShowScheduleDetailView();
                });
            }
        }

        /// <summary>
        /// Localised captions exposed for binding.
        /// </summary>
        public string ActiveFaultGenericSensorFaultTitle => LocalStrings.ActiveFaultGenericSensorFaultTitle;

        public string ActiveFaultGenericLowBatteryTitle => LocalStrings.ActiveFaultGenericLowBatteryTitle;

        public string ActiveFaultGenericLostCommunicationTitle => LocalStrings.ActiveFaultGenericLostCommunicationTitle;

        public string LocationRoomViewTemperatureHeader => LocalStrings.LocationRoomViewTemperatureHeader;

        public string RoomViewCollHeatingTitle => LocalStrings.RoomViewCollHeatingTitle;

        /// <summary>
        /// Async void, so callers carry on before the cache check finishes. It opens the schedule
        /// screen with this zone's id, name, cell kind and heat limits only when the schedule cache
        /// reports schedules for RoomId; otherwise it logs and shows a no-data dialog.
        /// </summary>
        public async void ShowScheduleDetailView()
        {
            Logger.Trace(nameof(ShowScheduleDetail));

            var hasSchedule = await ScheduleCacheService.LocationHasSchedules(RoomId);
            if (hasSchedule)
            {
                var parameters = new ScheduleZoneDetailViewModel.Parameters
                {
                    ZoneId = RoomId,
                    ZoneName = RoomName,
                    IsHotWaterDevice = IsHotWaterCell,
                    MinHeatPoint = MinHeatPoint,
                    MaxHeatPoint = MaxHeatPoint
                };

                NavigationService.Navigate<ScheduleZoneDetailViewModel>(parameters);
            }
            else
            {
                LoggerHelper.Debug("Not showing schedule for zone with no schedule");

                await AlertService.ShowAsync(
                    LocalStrings.ZoneScheduleNoDataError,
                    LocalStrings.ZoneScheduleNoDataErrorMessage,
                    LocalStrings.GenericOK);
            }
        }

        #region Refresh Methods
        /// <summary>
        /// Public entry point to the protected refresh, so other code can push a location into this
        /// view model.
        /// </summary>
        public void UpdateZoneInfo(LocationItemModel location)
        {
            UpdateZoneInformation(location);
        }

        /// <summary>
        /// Looks up this view model's zone in the location by RoomId; when no zone matches, nothing
        /// changes. Only a HeatOnly thermostat is treated as the hot water cell. Any exception
        /// while applying values, such as a set-point status name that Enum.Parse cannot match on
        /// the hot water path, is tracked and reported through SystemLoadingException, and the
        /// loader flag is then left as it was.
        /// </summary>
        protected override void UpdateZoneInformation(LocationItemModel location)
        {
            ZoneItemModel zone = location.Zones.FirstOrDefault(x => x.Id.Equals(RoomId));

            if (zone != null)
            {
                try
                {
                    if (zone.ThermostatType == ThermostatModelType.HeatOnly)
                    {
                        UpdateHotWaterZone(location, zone);
                    }
                    else
                    {
                        UpdateZone(location, zone);
                    }
                    IsLocationLoaderDisplayed = false;
                }
                catch (Exception exception)
                {
                    AppAnalyticsService.TrackException(exception);
                    SystemLoadingException(exception.Message, location.Name);
                }
            }
        }
        #endregion

        /// <summary>
        /// Delegates to the injected function and returns null when none is set.
        /// </summary>
        protected override Dictionary<string, string> GetLocationViewEventParameters()
        {
            return GetLocationViewEventParametersAction?.Invoke();
        }


        /// <summary>
        /// Convert.ToInt16 maps true to 1 and false to 0. For example, comm lost true, battery low
        /// false and sensor failure true give 2. The result is assigned to the backing field
        /// directly.
        /// </summary>
        private void SetActiveAlertCount()
        {
            _activeFaultCurrentCount = Convert.ToInt16(_hasCommLostAlert) + Convert.ToInt16(_hasBatteryLowAlert) + Convert.ToInt16(_hasSensorFailureAlert);
        }

        /// <summary>
        /// Removing and then adding replaces the entry, whereas Add alone would throw on an
        /// existing key.
        /// </summary>
        private void SetScheduleStatusTextToDictionary()
        {
            if (_roomInfo.ContainsKey(nameof(RoomInfoKeys.RoomStateText)))
            {
                _roomInfo.Remove(nameof(RoomInfoKeys.RoomStateText));
            }

            _roomInfo.Add(nameof(RoomInfoKeys.RoomStateText), ScheduleStatusText);
        }

        /// <summary>
        /// Evaluating CurrentRoomState here also refreshes TargetTemperatureLabelText for a room,
        /// as part of every cascading setter.
        /// </summary>
        private void SetRoomStateToDictionary()
        {
            if (_roomInfo.ContainsKey(nameof(RoomInfoKeys.RoomState)))
            {
                _roomInfo.Remove(nameof(RoomInfoKeys.RoomState));
            }

            _roomInfo.Add(nameof(RoomInfoKeys.RoomState), CurrentRoomState);
        }

        /// <summary>
        /// Fills the view model from a HeatOnly zone treated as the hot water cell, under a fixed
        /// localised name.
        /// </summary>
        private void UpdateHotWaterZone(LocationItemModel location, ZoneItemModel zone)
        {
            // Set first so that every later setter treats this as the hot water cell.
            IsHotWaterCell = true;
            // A missing reading is replaced by a configured failure constant. The same
            // substitution happens in UpdateZone.
            CurrentTemperature = zone.Temperature.HasValue ? Convert.ToDouble(zone.Temperature) : SharedConfig.ConstZoneCurrentTempFailed;
            // The heat target holds one of two configured on and off constants rather than a
            // temperature.
            TargetHeatTemperature = zone.DomesticHotWaterState == ThermostatMode.DomesticHotWaterOn ? SharedConfig.ConstHotWaterOn : SharedConfig.ConstHotWaterOff;
            RoomName = LocalStrings.GenericHotWater;
            RoomId = zone.Id;
            QuickActionType = location.QuickActionStatus.QuickAction;
            OverrideActive = zone.OverrideActive;
            HoldTemperaturePermanently = zone.HoldTemperaturePermanently;
            IsTargetTempDisplayed = false;

            ActiveAlerts = zone.HasAlerts;
            HasCommLostAlert = zone.HasCommLostAlert;
            HasBatteryLowAlert = zone.HasBatteryLowAlert;
            HasSensorFailureAlert = zone.HasSensorFailureAlert;
            IsAlive = zone.IsAlive;

            // Converts between the two status enums by name, ignoring case. A name with no match
            // throws and ends in UpdateZoneInformation's catch.
            SetpointStatus setPointStatus = (SetpointStatus)Enum.Parse(typeof(SetpointStatus), zone.SetPointStatus.ToString(), true);

            // The until-time is refreshed only outside Away, a timed hold and a permanent
            // override; otherwise ActiveUntil and OverrideActiveUntil keep their earlier values.
            // Example: a next set point of 16:00 with a 60-minute offset gives "17:00".
            if (LocalQuickActionType != QuickActionType.Away && setPointStatus != SetpointStatus.HoldTime && setPointStatus != SetpointStatus.PermanentOverride)
            {
                if (zone.NextHeatSetPointTime.HasValue)
                {
                    var timeActiveUntil = zone.NextHeatSetPointTime.Value.AddMinutes((double)LocationSettings.TimeOffsetMinutes);
                    ActiveUntil = timeActiveUntil.ToString("HH:mm");
                    OverrideActiveUntil = timeActiveUntil;
                }
            }

            // Set last so that its UpdateDesiredText call sees the final status.
            HotWaterStatus = zone.DomesticHotWaterState == ThermostatMode.DomesticHotWaterOn ? DhwStatus.DhwOn : DhwStatus.DhwOff;
        }

        /// <summary>
        /// Fills the view model from a regular room zone, using the location's quick action as the
        /// mode.
        /// </summary>
        private void UpdateZone(LocationItemModel location, ZoneItemModel zone)
        {
            IsHotWaterCell = false;
            // Whether this is a Coll room depends on the location's heating system type.
            // CollHeatingStatus is true unless the location is Off, and it is assigned before
            // TargetHeatTemperature so that the Coll text branch reads the new value.
            IsCollCell = LocationSettings.HeatingSystemType == HeatingSystemType.Coll;

            CollHeatingStatus = location.QuickActionStatus.QuickAction != QuickActionType.Off;
            QuickActionType = location.QuickActionStatus.QuickAction;
            CurrentTemperature = zone.Temperature.HasValue ? Convert.ToDouble(zone.Temperature) : SharedConfig.ConstZoneCurrentTempFailed;
            RoomName = zone.Name.ToUpper();
            // Off and HeatingOff replace the target with a system-off constant; otherwise the
            // zone's own target is used, or null when it has none.
            TargetHeatTemperature = location.QuickActionStatus.QuickAction == QuickActionType.Off || location.QuickActionStatus.QuickAction == QuickActionType.HeatingOff ? (double?)SharedConfig.ConstSystemOff : zone.TargetHeatTemperature.HasValue ? (double?)zone.TargetHeatTemperature.Value : null;
            TargetCoolTemperature = zone.TargetCoolTemperature.HasValue ? (double?)zone.TargetCoolTemperature.Value : null;
            GenericTargetTemperatureText = LocalStrings.GenericTargetTemperature;
            RoomId = zone.Id;
            OverrideActive = zone.OverrideActive;
            HoldTemperaturePermanently = zone.HoldTemperaturePermanently;
            MinHeatPoint = Convert.ToDouble(zone.MinHeatSetpoint);
            MaxHeatPoint = Convert.ToDouble(zone.MaxHeatSetpoint);
            MinCoolPoint = Convert.ToDouble(zone.MinCoolSetpoint);
            MaxCoolPoint = Convert.ToDouble(zone.MaxCoolSetpoint);
            DesiredTempText = location.QuickActionStatus.QuickAction == QuickActionType.Off ? LocalStrings.RoomViewCollHeatingOffTitle
                                : location.QuickActionStatus.QuickAction == QuickActionType.HeatingOff ? LocalStrings.QuickActionTypeHeatingOff
                                                                                                       : _stringUtils.ToTempString(Convert.ToDouble(zone.TargetHeatTemperature));
            ActiveAlerts = zone.HasAlerts;
            HasCommLostAlert = zone.HasCommLostAlert;
            HasBatteryLowAlert = zone.HasBatteryLowAlert;
            HasSensorFailureAlert = zone.HasSensorFailureAlert;
            IsAlive = zone.IsAlive;
            // A Coll room shows the target only while heating is on, and any other room always
            // shows it; then Off or HeatingOff in LocalQuickActionType hides it. Example: a Coll
            // room with heating on whose LocalQuickActionType is HeatingOff ends with false.
            IsTargetTempDisplayed = IsCollCell ? CollHeatingStatus : IsHotWaterCell ? false : true;
            if (LocalQuickActionType == QuickActionType.Off || LocalQuickActionType == QuickActionType.HeatingOff)
            {
                IsTargetTempDisplayed = false;
            }

            // Converts the zone's set-point status by its name into SetpointStatus for the checks
            // below.
            var setPointStatus = Enum<SetpointStatus>.Parse(zone.SetPointStatus.ToString()); ;

            // Besides Away, a timed hold and a permanent override, HeatingOff also skips the
            // update here, and this path writes only ActiveUntil, not OverrideActiveUntil.
            // Example: 06:30 with a zero offset gives "06:30".
            if (LocalQuickActionType != QuickActionType.Away && LocalQuickActionType != QuickActionType.HeatingOff
                && setPointStatus != SetpointStatus.PermanentOverride && setPointStatus != SetpointStatus.HoldTime)
            {
                if (zone.NextHeatSetPointTime.HasValue)
                {
                    var timeActiveUntil = zone.NextHeatSetPointTime.Value.AddMinutes((double)LocationSettings.TimeOffsetMinutes);
                    ActiveUntil = timeActiveUntil.ToString("HH:mm");
                }
            }
        }

    }
}
