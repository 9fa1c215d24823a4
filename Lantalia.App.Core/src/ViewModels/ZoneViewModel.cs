/*
 * Holds the displayed state of one heating zone or one hot-water device as bindable properties,
 * and derives its room state, schedule status text and desired-temperature text from them. State
 * arrives through Init from a RoomViewModelState snapshot or through CopyFrom from another
 * instance, and GetState turns it back into a snapshot. The setters for QuickActionType,
 * OverrideActive, HoldTemperaturePermanently, ScheduleActive and ActiveUntil recompute
 * CurrentRoomState into RoomInfo and rebuild ScheduleStatusText, which also records itself in
 * RoomInfo. Commands open the set-temperature, hot-water or schedule screens, or show fault
 * alerts. One command sends a quick-action request that toggles collective heating and reports the
 * outcome over the messenger.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Core.ViewModels;
using Jallavik.Localisation;
using Lantalia.App.Core.CacheManager;
using Lantalia.App.Core.Enums;
using Lantalia.App.Core.Helpers;
using Lantalia.App.Core.Messages;
using Lantalia.App.Core.Services;
using Lantalia.App.Core.ViewModels.Schedule;
using Lantalia.DataServices.Facades.Interfaces;
using Lantalia.DataServices.Facades.Models;
using Lantalia.DataServices.Facades.Models.Enums;
using Lantalia.DataServices.Facades.Models.RequestResponses.App;
using global::Enums;
using SetTemperatureViewModelPresenterType = global::Enums.SetTemperatureViewModelPresenterType;

namespace Lantalia.App.Core.ViewModels
{
    /// <summary>
    /// Many setters fan out into derived values, so the order in which properties are assigned
    /// decides which intermediate texts are raised to bindings. IsHotWaterCell in particular has to
    /// be set before the mode and override properties, because their derivations branch on it.
    /// </summary>
    public class ZoneViewModel : BaseAuthenticationViewModel
    {
        #region Members
        /// <summary>
        /// Resolved once in the constructor. It supplies SystemDeviceId for the quick-action
        /// request and HeatingSystemType for UpdateDesiredText, which does nothing while this is
        /// null.
        /// </summary>
        private ILocationSettings _locationSettings;

        /// <summary>
        /// Resolved once in the constructor and used only by UpdateCollHeatingStatus to send the
        /// quick-action request.
        /// </summary>
        private readonly IQuickActionsFacade _quickActionsFacade;
        /// <summary>
        /// Resolved in the constructor and resolved again each time SetRoomTemperature runs. The
        /// three fault-description commands use whichever instance is current.
        /// </summary>
        private IAlert _alert;
        /// <summary>
        /// Derived by the QuickActionType setter, but Init and CopyFrom also assign it directly
        /// afterwards, so the value assigned last wins.
        /// </summary>
        private bool _isSystemOff;

        private string _targetTemperatureLabelText;

        private string _roomName;
        private string _roomId;
        private Lantalia.DataServices.Facades.Models.Enums.QuickActionType _quickActionType;
        private double _currentTemperature;
        private double? _targetHeatTemperature;
        private double? _targetCoolTemperature;
        private bool _activeAlerts;
        /// <summary>
        /// Holds the number of the three fault flags that are set, from 0 to 3. SetActiveAlertCount
        /// writes this field directly instead of going through the property, so a flag change
        /// raises no ActiveFaultCurrentCount notification.
        /// </summary>
        private int _activeFaultCurrentCount;
        private bool _hasSensorFailureAlert;
        private bool _hasBatteryLowAlert;
        private bool _hasCommLostAlert;

        private List<AlertViewModel> _alerts;
        /// <summary>
        /// Text form of the override end time. It is appended to the temporary-override status text
        /// and parsed into a DateTime when the set-temperature screen opens.
        /// </summary>
        private string _activeUntil;
        /// <summary>
        /// Passed unchanged to the hot-water screen as SetUntilTime. It takes no part in the zone
        /// screen's parameters.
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
        private bool _isTargetTempDisplayed;

        /// <summary>
        /// Holds two keys, "RoomState" and "RoomStateText", which are refreshed in place by
        /// SetRoomStateToDictionary and SetScheduleStatusTextToDictionary. Those in-place writes do
        /// not raise a RoomInfo change.
        /// </summary>
        private Dictionary<string, object> _roomInfo = new Dictionary<string, object>();
        /// <summary>
        /// Starts empty rather than null and is otherwise written only through the
        /// TargetTemperatureLabelText setter.
        /// </summary>
        private string _targetTemperatureAccessibilityLabelText = string.Empty;
        #endregion

        /// <summary>
        /// The ActiveUntil assignment goes through its setter, which already derives the room state
        /// and status text from default field values. Those derivations read no resolved service,
        /// so running them before the resolves below is harmless.
        /// </summary>
        public ZoneViewModel()
        {
            ActiveUntil = "";
            _quickActionsFacade = Mvx.Resolve<IQuickActionsFacade>();
            _locationSettings = Mvx.Resolve<ILocationSettings>();
            _alert = Mvx.Resolve<IAlert>();
        }

        /// <summary>
        /// This constructor resolves the services through the default constructor, then applies
        /// the given state.
        /// </summary>
        public ZoneViewModel(RoomViewModelState roomState) : this()
        {
            // Init assigns through the property setters, so every change notification and derived
            // text runs as if each property had been set by hand.
            Init(roomState);
        }

        /// <summary>
        /// Compares a fixed list of fields. The setpoint limits, SetpointDeadband,
        /// DesiredTempTextShort, GenericTargetTemperatureText, Alerts, RoomInfo and
        /// ActiveFaultCurrentCount are not in the list, so two instances that differ only there
        /// compare equal. The other instance is dereferenced; Equals(object) calls this only after
        /// its null and type checks.
        /// </summary>
        protected bool Equals(ZoneViewModel other)
        {
            return string.Equals(_roomName, other._roomName) && _roomId == other._roomId && _quickActionType.Equals(other._quickActionType) && _currentTemperature.Equals(other._currentTemperature) && _targetHeatTemperature.Equals(other._targetHeatTemperature) && _targetCoolTemperature.Equals(other._targetCoolTemperature) && _activeAlerts.Equals(other._activeAlerts) && _hasCommLostAlert.Equals(other._hasCommLostAlert) && _hasBatteryLowAlert.Equals(other._hasBatteryLowAlert) && _hasSensorFailureAlert.Equals(other._hasSensorFailureAlert) && string.Equals(_activeUntil, other._activeUntil) && _overrideActiveUntil.Equals(other._overrideActiveUntil) && string.Equals(_nextSetPoint, other._nextSetPoint) && _scheduleActive.Equals(other._scheduleActive) && _holdTemperaturePermanently.Equals(other._holdTemperaturePermanently) && _overrideActive.Equals(other._overrideActive) && string.Equals(_scheduleStatusText, other._scheduleStatusText) && _isHotWaterCell.Equals(other._isHotWaterCell) && _hotWaterStatus.Equals(other._hotWaterStatus) && string.Equals(_desiredTempText, other._desiredTempText) && _isCollCell.Equals(other._isCollCell) && _hasSchedule.Equals(other._hasSchedule) && _collHeatingStatus.Equals(other._collHeatingStatus) && _isTargetTempDisplayed.Equals(other._isTargetTempDisplayed) && _isAlive.Equals(other._isAlive) && _isSystemOff.Equals(other._isSystemOff);
        }

        /// <summary>
        /// Hashes the same fields as Equals, so equal instances give equal hashes. Each step
        /// multiplies the running value by 397 and XORs in the next field's hash. For two fields
        /// this is (h(roomName) * 397) ^ h(roomId). Unchecked lets the multiplication wrap on
        /// overflow instead of throwing. The result follows the current property values and changes
        /// whenever any of these fields changes.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                // A null string contributes 0, so a null name and a name whose hash is 0 start the
                // chain identically.
                int hashCode = (_roomName != null ? _roomName.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ (_roomId != null ? _roomId.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ _quickActionType.GetHashCode();
                hashCode = (hashCode * 397) ^ _currentTemperature.GetHashCode();
                hashCode = (hashCode * 397) ^ _targetHeatTemperature.GetHashCode();
                hashCode = (hashCode * 397) ^ _targetCoolTemperature.GetHashCode();
                hashCode = (hashCode * 397) ^ _activeAlerts.GetHashCode();
                hashCode = (hashCode * 397) ^ _hasCommLostAlert.GetHashCode();
                hashCode = (hashCode * 397) ^ _hasBatteryLowAlert.GetHashCode();
                hashCode = (hashCode * 397) ^ _hasSensorFailureAlert.GetHashCode();
                hashCode = (hashCode * 397) ^ (_activeUntil != null ? _activeUntil.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ _overrideActiveUntil.GetHashCode();
                hashCode = (hashCode * 397) ^ (_nextSetPoint != null ? _nextSetPoint.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ _scheduleActive.GetHashCode();
                hashCode = (hashCode * 397) ^ _holdTemperaturePermanently.GetHashCode();
                hashCode = (hashCode * 397) ^ _overrideActive.GetHashCode();
                hashCode = (hashCode * 397) ^ (_scheduleStatusText != null ? _scheduleStatusText.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ _isHotWaterCell.GetHashCode();
                hashCode = (hashCode * 397) ^ _hotWaterStatus.GetHashCode();
                hashCode = (hashCode * 397) ^ (_desiredTempText != null ? _desiredTempText.GetHashCode() : 0);
                hashCode = (hashCode * 397) ^ _isCollCell.GetHashCode();
                hashCode = (hashCode * 397) ^ _hasSchedule.GetHashCode();
                hashCode = (hashCode * 397) ^ _collHeatingStatus.GetHashCode();
                hashCode = (hashCode * 397) ^ _isTargetTempDisplayed.GetHashCode();
                hashCode = (hashCode * 397) ^ _isAlive.GetHashCode();
                hashCode = (hashCode * 397) ^ _isSystemOff.GetHashCode();
                return hashCode;
            }
        }

        public override string ToString()
        {
            // Shows only five properties for tracing; two instances with the same text can still
            // differ in every other field.
            return $"RoomId: {RoomId}, RoomName: {RoomName}, QuickActionType: {QuickActionType.ToString()}, ScheduleActive:{ScheduleActive}, HoldTempPerm: {HoldTemperaturePermanently} ";
        }

        /// <summary>
        /// The snapshot leaves out the alert flags, Alerts, NextSetPoint, OverrideActiveUntil,
        /// ScheduleActive, SetpointDeadband and IsTargetTempDisplayed; Init recomputes the last of
        /// these. ActiveUntil is stored under the property ActiveUtil.
        /// </summary>
        public RoomViewModelState GetState()
        {
            return new RoomViewModelState
            {
                IsHotWaterCell = IsHotWaterCell,
                HotWaterStatus = HotWaterStatus,
                CurrentTemperature = CurrentTemperature,
                TargetHeatTemperature = TargetHeatTemperature,
                TargetCoolTemperature = TargetCoolTemperature,
                DesiredTempText = DesiredTempText,
                DesiredTempTextShort = DesiredTempTextShort,
                GenericTargetTemperatureText = GenericTargetTemperatureText,
                RoomName = RoomName,
                QuickActionType = QuickActionType,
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

        public void Init(RoomViewModelState roomState)
        {
            // IsHotWaterCell is assigned first so that the QuickActionType, override and status
            // derivations below already branch on the right kind of cell.
            IsHotWaterCell = roomState.IsHotWaterCell;
            HotWaterStatus = roomState.HotWaterStatus;
            CurrentTemperature = roomState.CurrentTemperature;
            // This setter recomputes DesiredTempText, but the snapshot value assigned two lines
            // below replaces that result.
            TargetHeatTemperature = roomState.TargetHeatTemperature;
            TargetCoolTemperature = roomState.TargetCoolTemperature;
            DesiredTempText = roomState.DesiredTempText;
            DesiredTempTextShort = roomState.DesiredTempTextShort;
            GenericTargetTemperatureText = roomState.GenericTargetTemperatureText;
            RoomName = roomState.RoomName;
            // This runs UpdateScheduleStatusText and derives IsSystemOff. Both are superseded
            // later in Init, by the ActiveUntil assignment and the explicit IsSystemOff
            // assignment.
            QuickActionType = roomState.QuickActionType;
            RoomId = roomState.RoomId;
            OverrideActive = roomState.OverrideActive;
            HoldTemperaturePermanently = roomState.HoldTemperaturePermanently;
            // The stored text holds only briefly. The ActiveUntil setter on the next line reruns
            // UpdateScheduleStatusText, so after Init the text reflects the restored mode and
            // override flags.
            ScheduleStatusText = roomState.ScheduleStatusText;
            ActiveUntil = roomState.ActiveUtil;
            MaxHeatPoint = roomState.MaxHeatPoint;
            MinHeatPoint = roomState.MinHeatPoint;
            MaxCoolPoint = roomState.MaxCoolPoint;
            MinCoolPoint = roomState.MinCoolPoint;

            IsCollCell = roomState.IsCollCell;
            HasSchedule = roomState.HasSchedule;
            CollHeatingStatus = roomState.CollHeatingStatus;
            // Computed from the snapshot rather than copied. A zone in Auto gives true, a zone in
            // SystemOff or HeatingOff gives false, and a hot-water cell gives false in every mode.
            IsTargetTempDisplayed = ((!roomState.IsHotWaterCell) && (roomState.QuickActionType != QuickActionType.SystemOff && roomState.QuickActionType != QuickActionType.HeatingOff));
            IsAlive = roomState.IsAlive;
            // Assigned after QuickActionType, so the snapshot value replaces the one that setter
            // derived.
            IsSystemOff = roomState.IsSystemOff;
        }

        /// <summary>
        /// Set by Init's rule or copied by CopyFrom. It is not recomputed when QuickActionType
        /// changes afterwards.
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

        public string GenericTargetTemperatureText
        {
            get { return _genericTargetTemperatureText; }
            set
            {
                _genericTargetTemperatureText = value;
                RaisePropertyChanged(() => GenericTargetTemperatureText);
            }
        }

        #region Properties
        #region State changed
        /// <summary>
        /// Requires the exact same runtime type, so a derived-class instance never equals a plain
        /// ZoneViewModel even when every field matches.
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
          return Equals((ZoneViewModel) obj);
        }

        /// <summary>
        /// Returns false and copies nothing when both hash codes match; otherwise it copies through
        /// the setters and returns true. The hash ignores the setpoint limits, so if only
        /// MaxHeatPoint differs the hashes still match, the method returns false and the new limit
        /// is not taken.
        /// </summary>
        public bool CopyFrom(ZoneViewModel other)
        {
          if (this.GetHashCode() == other.GetHashCode())
          {
            return false;
          }

          // Copied first so that the mode and override setters further down derive their values
          // for the right kind of cell.
          IsHotWaterCell = other.IsHotWaterCell;
          HotWaterStatus = other.HotWaterStatus;
          ActiveAlerts = other.ActiveAlerts;
          // The three fault flags are copied through their setters, which recount
          // ActiveFaultCurrentCount, so the count itself is not copied.
          HasCommLostAlert = other.HasCommLostAlert;
          HasBatteryLowAlert = other.HasBatteryLowAlert;
          HasSensorFailureAlert = other.HasSensorFailureAlert;
          ActiveUntil = other.ActiveUntil;
          // Assigns the same List instance, so both view models then share one list of alerts.
          Alerts = other.Alerts;
          CurrentTemperature = other.CurrentTemperature;
          TargetHeatTemperature = other.TargetHeatTemperature;
          TargetCoolTemperature = other.TargetCoolTemperature;
          DesiredTempText = other.DesiredTempText;
          DesiredTempTextShort = other.DesiredTempTextShort;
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
          HasSchedule = other.HasSchedule;
          // Copied as is rather than recomputed from the cell kind and mode as Init does.
          IsTargetTempDisplayed = other.IsTargetTempDisplayed;
          CollHeatingStatus = other.CollHeatingStatus;
          IsAlive = other.IsAlive;
          // Copied last, replacing the value the QuickActionType setter derived a few lines above.
          IsSystemOff = other.IsSystemOff;

          return true;
        }

        /// <summary>
        /// Reading this for a zone also sets TargetTemperatureLabelText, which raises two more
        /// change notifications. Hot-water priority is Away, then temporary override, then
        /// permanent hold, then DayOff, then Auto. Zone priority is SystemOff, HeatingOff, Away,
        /// temporary override, permanent hold, then the mode switch. For example, a zone in Away
        /// with OverrideActive true reports Away, and HoldTemperaturePermanently true with
        /// OverrideActive false reports PermOverride.
        /// </summary>
        public RoomState CurrentRoomState
        {
            get
            {
                //DHW (Room state mapping almost same but limitations of generic enum for all devices)
                if (_isHotWaterCell)
                {
                    // The hot-water branch ignores the off modes, so a hot-water cell in SystemOff
                    // or HeatingOff falls through to Auto.
                    if (QuickActionType == QuickActionType.Away)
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

                if(QuickActionType == QuickActionType.SystemOff || QuickActionType == QuickActionType.HeatingOff)
                {
                    // The label is blanked for both off modes. The text is non-null in both
                    // branches, so the setter's title-casing always receives a value.
                    TargetTemperatureLabelText = string.Empty; 
                }
                else
                {
                    TargetTemperatureLabelText = LanguageExtensions.Local("GenericTargetTemperature");
                }

                //Zone
                if (QuickActionType == QuickActionType.SystemOff)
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

                if ((OverrideActive) && (!HoldTemperaturePermanently))
                {
                    return RoomState.TempOveride;
                }

                if (HoldTemperaturePermanently)
                {
                    return RoomState.PermOverride;
                }

                // Reached only when no off mode, Away or override applies. FrostProtect is shown
                // as AutoWithEco.
                switch (QuickActionType)
                {
                    case QuickActionType.FrostProtect:
                        return RoomState.AutoWithEco;
                    case QuickActionType.Auto:
                        return RoomState.Auto;
                    case QuickActionType.DayOff:
                        return RoomState.DayOff;
                    case QuickActionType.Custom:
                        return RoomState.Custom;
                    case QuickActionType.Heat:
                        return RoomState.Heat;
                }

                // Any quick action not listed in the switch, including Auto itself, ends here as
                // Auto.
                return RoomState.Auto;
            }
        }

        /// <summary>
        /// Replacing the dictionary redirects later RoomState and RoomStateText writes into the new
        /// instance.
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

        public bool IsSystemOff
        {
            get { return _isSystemOff; }
            set
            {
                _isSystemOff = value;
                RaisePropertyChanged(() => IsSystemOff);
            }
        }

        /// <summary>
        /// Each assignment also derives the accessibility text from the same value, so the two
        /// labels always change together.
        /// </summary>
        public string TargetTemperatureLabelText
        {
            get { return _targetTemperatureLabelText; }
            set
            {
                _targetTemperatureLabelText = value;
                RaisePropertyChanged(() => TargetTemperatureLabelText);

                // this should be toTitleCase as an accessibility change (not that all the other labels are used that way)
                TargetTemperatureAccessibilityLabelText = value.ToTitleCase();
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

        public string RoomName
        {
            get { return _roomName; }
            set
            {
                _roomName = value;
                RaisePropertyChanged(() => RoomName);
            }
        }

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
        /// Order inside the setter: store the value, notify, write the room state into RoomInfo
        /// (which also refreshes the label text), notify CurrentRoomState, rebuild the status text,
        /// then derive IsSystemOff. A zone in HeatingOff or SystemOff gives IsSystemOff true; a
        /// hot-water cell gives false in every mode.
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
                IsSystemOff = !_isHotWaterCell && (_quickActionType == QuickActionType.HeatingOff || _quickActionType == QuickActionType.SystemOff);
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

        public double? TargetHeatTemperature
        {
            get { return _targetHeatTemperature; }
            set
            {
                _targetHeatTemperature = value;
                RaisePropertyChanged(() => TargetHeatTemperature);
                // The new target feeds straight into DesiredTempText for zones and for
                // HeatingSystemB.
                UpdateDesiredText();
            }
        }

        /// <summary>
        /// Unlike the heat target, a change here leaves the desired-temperature texts untouched.
        /// </summary>
        public double? TargetCoolTemperature
        {
            get { return _targetCoolTemperature; }
            set
            {
                _targetCoolTemperature = value;
                RaisePropertyChanged(() => TargetCoolTemperature);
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
        /// Normally kept in step by SetActiveAlertCount from the three fault flags. Assigning it
        /// directly sets the value until the next flag changes.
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

        public bool HasSensorFailureAlert
        {
            get{ return _hasSensorFailureAlert;}
            set
            {
                _hasSensorFailureAlert = value;
                // The count is refreshed before this flag's notification is raised.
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
            // Convert.ToInt16 turns true into 1 and false into 0. With comm lost and battery low
            // set and no sensor failure, the sum is 1 + 1 + 0 = 2.
            _activeFaultCurrentCount = Convert.ToInt16(_hasCommLostAlert) + Convert.ToInt16(_hasBatteryLowAlert) + Convert.ToInt16(_hasSensorFailureAlert);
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
        /// Changing the end text can change the temporary-override status line, so the room state
        /// and status text are rederived here.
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
        /// Triggers the same rederivation as the other mode properties, although neither
        /// CurrentRoomState nor UpdateScheduleStatusText reads ScheduleActive.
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
        /// RoomInfo is updated before the notification, so handlers of this change already see the
        /// new text under "RoomStateText". Every intermediate assignment inside
        /// UpdateScheduleStatusText passes through here.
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

        private void SetScheduleStatusTextToDictionary()
        {
            // Removing before adding keeps exactly one entry for the key; a plain Add would throw
            // once the key exists.
            if (_roomInfo.ContainsKey("RoomStateText"))
            {
                _roomInfo.Remove("RoomStateText");
            }
            _roomInfo.Add("RoomStateText", ScheduleStatusText);
        }

        /// <summary>
        /// Reading CurrentRoomState here also refreshes TargetTemperatureLabelText for zones as a
        /// side effect of the getter.
        /// </summary>
        private void SetRoomStateToDictionary()
        {
            if (_roomInfo.ContainsKey("RoomState"))
            {
                _roomInfo.Remove("RoomState");
            }
            _roomInfo.Add("RoomState", CurrentRoomState);
        }

        /// <summary>
        /// Unlike CurrentRoomState, this checks OverrideActive before HoldTemperaturePermanently,
        /// so a permanent hold without an active override falls through to the mode texts.
        /// Hot-water texts keep their localized case. Zone texts are upper-cased except the Away
        /// text.
        /// </summary>
        public virtual void UpdateScheduleStatusText()
        {
            //DHW (Room state mapping almost same but limitations of generic enum for all devices)
            if (_isHotWaterCell)
            {
                if (QuickActionType == QuickActionType.Away)
                {
                    ScheduleStatusText = LanguageExtensions.Local("LocationAwayModeActive");
                    return;
                }
                // With an active override, a permanent hold gets the generic override text and a
                // temporary one gets the "active to" text.
                if (OverrideActive)
                {
                    if (HoldTemperaturePermanently)
                    {
                        ScheduleStatusText = LanguageExtensions.Local("GenericScheduleOverride");
                    }
                    else
                    {
                        // The ActiveUntil text follows the localized prefix after one space; a
                        // null ActiveUntil concatenates as empty.
                        ScheduleStatusText = LanguageExtensions.Local("LocationScheduleActiveToText") + " " + ActiveUntil;
                    }
                    return;
                }
                if (QuickActionType == QuickActionType.DayOff)
                {
                    ScheduleStatusText = LanguageExtensions.Local("LocationDayOffModeActive");
                    return;
                }
                // A hot-water cell in any other mode ends with an empty status text.
                ScheduleStatusText = "";
                ScheduleStatusText = ScheduleStatusText.ToUpper();
            }
            else
            {
                //Zone
                if (QuickActionType == QuickActionType.HeatingOff || QuickActionType == QuickActionType.SystemOff)
                {
                    ScheduleStatusText = LanguageExtensions.Local("LocationHeatingOffQuickMode").ToUpper();
                    return;
                }

                if (QuickActionType == QuickActionType.Away)
                {
                    ScheduleStatusText = LanguageExtensions.Local("LocationAwayModeActive");
                    return;
                }

                if (OverrideActive)
                {
                    if (HoldTemperaturePermanently)
                    {
                        ScheduleStatusText = LanguageExtensions.Local("GenericScheduleOverride");
                    }
                    else
                    {
                        ScheduleStatusText = LanguageExtensions.Local("LocationScheduleActiveToText") + " " + ActiveUntil;
                    }
                    ScheduleStatusText = ScheduleStatusText.ToUpper();
                    return;
                }

                // Cleared first, so modes the switch does not list, such as Auto and Heat, leave
                // an empty status text.
                ScheduleStatusText = "";

                switch (QuickActionType)
                {
                    case QuickActionType.FrostProtect:
                        ScheduleStatusText = LanguageExtensions.Local("LocationEconomyModeActive");
                        break;
                    case QuickActionType.DayOff:
                        ScheduleStatusText = LanguageExtensions.Local("LocationDayOffModeActive");
                        break;
                    case QuickActionType.Custom:
                        ScheduleStatusText = LanguageExtensions.Local("LocationCustomModeActive");
                        break;
                }
                // Upper-cases whichever text the switch chose, passing through the setter a second
                // time. For example, a zone in Custom mode without an override ends with the
                // Custom text in upper case.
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
        #endregion

        #region Collective

        public bool IsCollCell
        {
            get { return _isCollCell; }
            set
            {
                _isCollCell = value;
                RaisePropertyChanged(() => IsCollCell);
            }
        }

        public bool CollHeatingStatus
        {
            get { return _collHeatingStatus; }
            set
            {
                _collHeatingStatus = value;
                RaisePropertyChanged(() => CollHeatingStatus);
            }
        }

        /// <summary>
        /// A DisplayHudMessage is published on every assignment, even when the value does not
        /// change.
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
        /// Each read builds a new command instance. The same holds for the other command properties
        /// below.
        /// </summary>
        public MyCommand SetColHeatingStatus
        {
            get
            {
                return new MyCommand(UpdateCollHeatingStatus);
            }
        }

        /// <summary>
        /// The alert service receives these strings as keys for the title and the message.
        /// </summary>
        public ICommand ShowHasSensorFaultDescription
        {
            get
            {
                return new MvxCommand(() =>
                {
                    _alert.ShowAlert("ActiveFaultGenericSensorFaultTitle", "AlertSensorFaultDescription", AlertPopupType.OK);
                });
            }
        }

        public ICommand ShowHasBatteryFaultDescription
        {
            get
            {
                return new MvxCommand(() =>
                {
                    _alert.ShowAlert("ActiveFaultGenericLowBatteryTitle", "AlertBatteryFaultDescription", AlertPopupType.OK);
                });
            }
        }

        public ICommand ShowHasCommFaultDescription
        {
            get
            {
                return new MvxCommand(() =>
                {
                    _alert.ShowAlert("ActiveFaultGenericLostCommunicationTitle", "AlertCommsFaultDescription", AlertPopupType.OK);
                });
            }
        }

        /// <summary>
        /// As an async void method, its exceptions cannot be awaited by the caller. It shows the
        /// HUD, sends a permanent quick action and then handles the two response statuses. Success
        /// with content publishes TemperatureOrQuickActionChangedMessage; success without content
        /// publishes a failed QuickActionSettingsMessage and shows an alert. Error publishes a
        /// failed SetTemperatureMessage and branches on the first error code.
        /// </summary>
        public async void UpdateCollHeatingStatus()
        {
            IsHudDisplayed = true;
            // A fresh alert service is resolved here, separately from the _alert field.
            var alert = Mvx.Resolve<IAlert>();

            QuickActionRequestPutBySystemId putQuickActionRequest = null;

            putQuickActionRequest = new QuickActionRequestPutBySystemId
            {
                SystemId = _locationSettings.SystemDeviceId,
                AccessToken = CoreConfigSettings.AccessTokenInMemory,
                RefreshToken = LocalDataStore.GetCurrentRefreshToken(),
                QuickAction = CollHeatingStatus ? QuickActionType.SystemOff : QuickActionType.Heat,
                Permanent = true
            };

            // The activity indicator is shown around the awaited request and turned off again once
            // the request completes.
            NetworkActivityIndicatorManager.Instance.ShowiOSNetworkActivity(this);
            var getQuickActionResult = await _quickActionsFacade.PutQuickActionByLocationId(putQuickActionRequest);
            NetworkActivityIndicatorManager.Instance.ShowiOSNetworkActivity(this, false);

            if (getQuickActionResult.Status == ResponseStatus.Success)
            {
                var result = getQuickActionResult.Content;

                // Tokens from the response are applied before any message is published, so work
                // triggered by those messages uses the refreshed tokens.
                UpdateOAuthTokensIfRequired(getQuickActionResult);

                if (result != null)
                {
                    MvxMessenger.Publish(new TemperatureOrQuickActionChangedMessage(this));
                }
                else
                {
                    MvxMessenger.Publish(new QuickActionSettingsMessage(this, QuickActionSettingsMessage.QuickActionSettingsState.Failed));
                    alert.ShowAlert("GenericErrorUpdating", "SetQuickActionErrorUpdatingMessage", AlertPopupType.OK);
                }
                IsHudDisplayed = false;
                return;
            }
            if (getQuickActionResult.Status == ResponseStatus.Error)
            {
                MvxMessenger.Publish(new SetTemperatureMessage(this, SetTemperatureMessage.SetTemperatureState.Failed));

                // Reads the first entry of ErrorResponse; any further error codes are not
                // examined.
                switch (getQuickActionResult.ErrorResponse[0].Code)
                {
                    case ErrorCode.Gateway_outside_maintenance_window:
                        ShowEulaViewIfNotShowing();
                        break;
                    case ErrorCode.Service_Temporarily_Out_Of_Service:
                        // This view model is closed before the maintenance screen is shown.
                        Close(this);
                        ShowViewModel<MaintenanceModeViewModel>();
                        break;
                    case ErrorCode.Authorisation_Timed_Out:
                        MvxMessenger.Publish(new AnalyticsTrackEventMessage(this, "QuickActionSettingsViewModel", "AuthorisationTimeOut", "PutQuickAction: " + ErrorCode.Authorisation_Timed_Out, 0));
                        alert.ShowAlert("GenericErrorUpdating", "SetQuickActionWarningUpdatingMessage", AlertPopupType.OK);
                        break;
                    case ErrorCode.Set_temperature_failure:
                        MvxMessenger.Publish(new AnalyticsTrackEventMessage(this, "QuickActionSettingsViewModel", "SetTemperatureFailure", "PutQuickAction: " + ErrorCode.Set_temperature_failure, 0));
                        alert.ShowAlert("GenericErrorUpdating", "SetQuickActionErrorUpdatingMessage", AlertPopupType.OK);
                        break;
                    case ErrorCode.Unauthorised:
                        HandleUnAuthorisedError();
                        break;
                    // Any code not listed is tracked as a generic API error and shown with the
                    // generic server error alert.
                    default:
                        MvxMessenger.Publish(new AnalyticsTrackEventMessage(this, "API Request", "Error:", getQuickActionResult.Status.ToString(), 0));
                        alert.ShowAlert("GenericServerErrorMessageTitle", "GenericServerErrorMessage", AlertPopupType.OK);
                        break;
                }
                IsHudDisplayed = false;
            }
        }

        #endregion

        #region HotWater
        public bool IsHotWaterCell
        {
            get { return _isHotWaterCell; }
            set
            {
                // Setting the cell kind recomputes the desired text but not the room state or
                // status text. Those update only when a mode or override property is assigned
                // afterwards.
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
                // A new hot-water status recomputes the ON/OFF text for HeatingSystemA.
                _hotWaterStatus = value;
                RaisePropertyChanged(() => HotWaterStatus);
                UpdateDesiredText();
            }
        }

        public string DesiredTempTextShort
        {
            get { return _desiredTempTextShort; }
            set
            {
                _desiredTempTextShort = value;
                RaisePropertyChanged(() => DesiredTempTextShort);
            }
        }

        public string DesiredTempText
        {
            get { return _desiredTempText; }
            set
            {
                _desiredTempText = value;
                RaisePropertyChanged(() => DesiredTempText);
            }
        }

        /// <summary>
        /// Convenience method to update heating system specific strings
        /// </summary>
        public void UpdateDesiredText()
        {
            // With no location settings, or a heating system type other than the two below, both
            // desired texts keep their previous values.
            if (_locationSettings != null)
            {
                switch (_locationSettings.HeatingSystemType)
                {
                    case HeatingSystemType.HeatingSystemA:
                        if (IsHotWaterCell) //Only dhw has a on/off desired state
                        {
                            // On HeatingSystemA a hot-water cell shows ON or OFF in upper case in
                            // both the long and the short text.
                            var dhwText = HotWaterStatus == DhwStatus.DhwOn ? LanguageExtensions.Local("GenericOn").ToUpper() : LanguageExtensions.Local("GenericOff").ToUpper();
                            DesiredTempText = dhwText;
                            DesiredTempTextShort = dhwText;
                        }
                        else //Zone only has temperature set
                        {
                            DesiredTempText = Convert.ToDouble(TargetHeatTemperature).ToTempString();
                        }
                        break;
                    case HeatingSystemType.HeatingSystemB:
                        // On HeatingSystemB the text depends on CollHeatingStatus. Changing that
                        // flag alone does not rerun this method, so the text updates on the next
                        // target or hot-water change.
                        DesiredTempText = CollHeatingStatus ? Convert.ToDouble(TargetHeatTemperature).ToTempString() : LanguageExtensions.Local("GenericOff").ToUpper();
                        break;
                }
            }
        }
        #endregion

        #region Setpoints

        public double MaxHeatPoint
        {
            get { return _maxHeatPoint; }
            set
            {
                _maxHeatPoint = value;
                RaisePropertyChanged(() => MaxHeatPoint);
            }
        }

        public double MinHeatPoint
        {
            get { return _minHeatPoint; }
            set
            {
                _minHeatPoint = value;
                RaisePropertyChanged(() => MinHeatPoint);
            }
        }

        public double MaxCoolPoint
        {
            get { return _maxCoolPoint; }
            set
            {
                _maxCoolPoint = value;
                RaisePropertyChanged(() => MaxCoolPoint);
            }
        }

        public double MinCoolPoint
        {
            get { return _minCoolPoint; }
            set
            {
                _minCoolPoint = value;
                RaisePropertyChanged(() => MinCoolPoint);
            }
        }

        /// <summary>
        /// A plain auto-property with no change notification. It is not part of the state snapshot,
        /// equality or CopyFrom, and is only passed to the set-temperature screen.
        /// </summary>
        public double? SetpointDeadband { get; set; }
        #endregion
        #endregion

        #region commands

        public MyCommand SetRoomTemperature
        {
            get
            {
                // The checks run in priority order. A comm or sensor fault blocks the editor
                // first, then collective heating being off, then HeatingOff on a zone or Away on
                // any cell. For example, a hot-water cell in HeatingOff passes all checks and
                // opens the hot-water editor.
                return new MyCommand(() =>
                {
                    // Re-resolving here replaces the _alert field that the fault-description
                    // commands also use.
                    _alert = Mvx.Resolve<IAlert>();
                    if (HasCommLostAlert || HasSensorFailureAlert)
                    {
                        var errorMessageString = IsHotWaterCell ? "ConnectionLostMessageDHW" : "ConnectionLostMessage";
                        _alert.ShowAlert("GenericWarning", errorMessageString, AlertPopupType.OK);
                    }
                    else if (!CollHeatingStatus && IsCollCell) //C&C Heating off alert
                    {
                        _alert.ShowAlert("RoomViewCollHeatingOffTitle", "RoomViewCollHeatingOffMessage", AlertPopupType.OK);
                    }
                    else if ((!IsHotWaterCell && QuickActionType == QuickActionType.HeatingOff) || QuickActionType == QuickActionType.Away)
                    {
                        var msg = QuickActionType == QuickActionType.HeatingOff ? "LocationHeatingOffActivePopupMessage" : "LocationAwayActivePopupMessage";
                        _alert.ShowAlert("LocationQuickActionActivePopupMessageTitle", msg, AlertPopupType.OK);
                    }
                    else
                    {
                        if (IsHotWaterCell)
                        {
                            var setTempPassData = new SetHotWaterViewModel.Parameters
                            {
                                DeviceId = _roomId,
                                HoldTemperaturePermanently = _holdTemperaturePermanently,
                                HotWaterStatus = HotWaterStatus,
                                SetUntilTime = OverrideActiveUntil,
                                PresenterType = SetTemperatureViewModelPresenterType.RoomView
                            };

                            // Any value other than the empty string, null included, is copied into
                            // the label.
                            if (ActiveUntil != string.Empty)
                            {
                                setTempPassData.SetUntilLabelText = ActiveUntil;
                            }

                            Mvx.Resolve<IMvxMessenger>().Publish(new AnalyticsTrackEventMessage(this, "DHW", "On click", "DHWOverrideClick"));

                            ShowViewModel<SetHotWaterViewModel>(setTempPassData);
                        }
                        else
                        {
                            var setTempPassData = new SetTemperatureViewModel.Parameters
                            {
                                DeviceId = _roomId,
                                HoldTemperaturePermanently = _holdTemperaturePermanently,
                                TargetHeatTemperature = _targetHeatTemperature,
                                MinHeatSetPoint = _minHeatPoint,
                                MaxHeatSetPoint = _maxHeatPoint,
                                TargetCoolTemperature = _targetCoolTemperature,
                                MinCoolSetPoint = _minCoolPoint,
                                MaxCoolSetPoint = _maxCoolPoint,
                                SetpointDeadband = SetpointDeadband,
                                SetPointSetUntil = _activeUntil,
                                SystemMode = _quickActionType,
                                PresenterType = SetTemperatureViewModelPresenterType.RoomView
                            };

                            // TryParse leaves MinValue when it fails, so text that cannot be
                            // parsed as a date and time gives a null SetUntilTime. Empty or null
                            // text leaves SetUntilTime at its default.
                            if (!string.IsNullOrEmpty(ActiveUntil))
                            {
                                DateTime dateTimeResult;
                                DateTime.TryParse(ActiveUntil, out dateTimeResult);
                                if (dateTimeResult != DateTime.MinValue)
                                    setTempPassData.SetUntilTime = dateTimeResult;
                                else
                                    setTempPassData.SetUntilTime = null;
                            }

                            Mvx.Resolve<IMvxMessenger>().Publish(new AnalyticsTrackEventMessage(this, "Zone", "On click", "ZoneOverrideClick"));
                            ShowViewModel<SetTemperatureViewModel>(setTempPassData);
                        }
                    }
                });
            }
        }

        public MyCommand ShowAlertsView
        {
            get
            {
                return new MyCommand(() =>
                {
                    // This opens SetTemperatureViewModel without parameters, unlike
                    // SetRoomTemperature.
                    ShowViewModel<SetTemperatureViewModel>();
                });
            }
        }

        public IMvxCommand ShowScheduleDetail
        {
            // The trace here and the one inside ShowScheduleDetailView write the same text, so one
            // tap produces two entries.
            get { return new MvxCommand(() => 
            {
                MvxTrace.Trace("ShowScheduleDetail");
                ShowScheduleDetailView();
            }); }
        }

        /// <summary>
        /// Asks the schedule cache whether RoomId has schedules. As an async void method, it cannot
        /// be awaited and its exceptions do not reach the command.
        /// </summary>
        public async void ShowScheduleDetailView()
        {
            MvxTrace.Trace("ShowScheduleDetail");

            var hasSchedule = await Mvx.Resolve<IScheduleCacheService>().LocationHasSchedules(RoomId);

            if (hasSchedule)
            {
                ShowViewModel<ScheduleZoneDetailViewModel>(new ScheduleZoneDetailViewModel.Parameters
                {
                    ZoneId = RoomId,
                    ZoneName = RoomName,
                    IsHotWaterDevice = IsHotWaterCell,
                    MinHeatPoint = MinHeatPoint,
                    MaxHeatPoint = MaxHeatPoint
                });
            }
            else
            {
                // Without a schedule, an alert is shown instead of the schedule detail screen.
                Mvx.Resolve<IAlert>().ShowAlert("ZoneScheduleNoDataError", "ZoneScheduleNoDataErrorMessage", AlertPopupType.OKSettingFailed);
            }
        }

        protected void ShowEulaViewIfNotShowing()
        {
            // The flag is set before navigating, so repeated maintenance-window errors open the
            // EULA screen only once while the flag stays set.
            if (!IsShowingEula)
            {
                IsShowingEula = true;
                ShowViewModel<EulaAcceptRejectViewModel>();
            }
        }

        #endregion
    }
}
