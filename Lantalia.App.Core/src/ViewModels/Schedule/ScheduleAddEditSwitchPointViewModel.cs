/*
 * Drives the screen that adds, edits or deletes one switch point (a time plus heat and cool
 * setpoints, or a hot water on/off state, with an optional fan mode) for a zone on one weekday.
 * Init copies the navigation Parameters into bound properties: existing values when editing,
 * defaults from SetupValues when adding. Save, edit and delete each build a
 * ScheduleZoneSwitchPoint from the current properties and call the schedule cache service
 * synchronously with the HUD shown. On success they publish ReloadScheduleMessage and close
 * through UnsubscribeAndCloseView, which also publishes ReloadScheduleTableMessage. Fan mode is
 * picked on a separate string picker screen whose choice comes back as a message, so the
 * subscription made in the constructor must be removed whenever the screen closes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using Newtonsoft.Json;
using Jallavik.Localisation;
using Lantalia.App.Core;
using Lantalia.App.Core.CacheManager;
using Lantalia.App.Core.Enums;
using Lantalia.App.Core.Messages;
using Lantalia.App.Core.Services;
using Lantalia.DataServices.Facades.Models.Enums;
using Lantalia.DataServices.Facades.Models.Models;
using Lantalia.DataServices.Facades.Models.RequestResponses.App;
using ExternalConfigurations;

namespace Lantalia.App.Core.ViewModels.Schedule
{
    public class ScheduleAddEditSwitchPointViewModel : BaseViewModel
    {
        #region Class Variables

        private readonly IScheduleCacheService _scheduleCacheService;
        private readonly IAlert _alert;
        protected ILocationSettings LocationSettings;
        /// <summary>
        /// Kept so the picker subscription can be removed on close; it is nulled after
        /// unsubscribing so no close path unsubscribes twice.
        /// </summary>
        private MvxSubscriptionToken _setStringChosenToken;

        #endregion

        #region Constructor

        public ScheduleAddEditSwitchPointViewModel(IScheduleCacheService scheduleCacheService, IAlert alert)
        {
            _scheduleCacheService = scheduleCacheService;
            _alert = alert;
            // Resolved from the MvvmCross container, so ILocationSettings must be registered
            // before this view model is built; Init reads the system mode and fan mode flags from
            // it.
            LocationSettings = Mvx.Resolve<ILocationSettings>();

            // Subscribing on the main thread makes StringChosen set the bound fan mode on the UI
            // thread.
            _setStringChosenToken =
                MvxMessenger.SubscribeOnMainThread<StringPickerSelectionMadeMessage>(StringChosen);
        }

        #endregion

        #region Class Methods

        /// <summary>
        /// Order matters here: IsHotWaterDevice and the LocationSettings flags are set first
        /// because the edit branch and SetupValues both read them, and the initial setpoints are
        /// captured only after every setter has run.
        /// </summary>
        public void Init(Parameters parameters)
        {
            IsEditingSwitchPoint = parameters.IsEditing;
            // The int maps onto System.DayOfWeek, where 0 is Sunday and 6 is Saturday; it is not
            // range checked.
            DayOfWeek = (System.DayOfWeek)parameters.DayOfWeek;
            ZoneId = parameters.ZoneId;
            IsHotWaterDevice = parameters.IsHotWaterDevice;
            MaxHeatSetPoint = parameters.MaxHeatPoint;
            MinHeatSetPoint = parameters.MinHeatPoint;

            MinCoolSetPoint = parameters.MinCoolPoint;
            MaxCoolSetPoint = parameters.MaxCoolPoint;
            SetpointDeadband = parameters.SetpointDeadband;

            IsAutoChangeover = LocationSettings.HasAutoSystemMode;
            CanScheduleFanMode = LocationSettings.CanScheduleFanMode;

            if (IsEditingSwitchPoint)
            {
                if (!IsHotWaterDevice)
                {
                    // Each setpoint setter also refreshes TargetTemperatureText and
                    // TemperatureBackgroundColor.
                    SwitchPointHeatTemperature = parameters.SwitchpointHeatTemperature;
                    SwitchPointCoolTemperature = parameters.SwitchpointCoolTemperature;                    
                    SwitchPointFanMode = parameters.SwitchPointFanMode;
                }
                else
                {
                    // For hot water the on/off state travels in the heat temperature: exactly 1
                    // means on, and any other value, null included, means off. When saving, the
                    // state is written back as the numeric value of the DhwStatus enum.
                    if (parameters.SwitchpointHeatTemperature == 1)
                        HotWaterStatus = DhwStatus.DhwOn;
                    else
                        HotWaterStatus = DhwStatus.DhwOff;

                    TemperatureBackgroundColor = TemperatureColorService.GetTemperatureColorFromTemperature(
                            parameters.SwitchpointHeatTemperature == 1 ? SharedConfig.ConstHotWaterOn : SharedConfig.ConstHotWaterOff, null);
                }

                SwitchPointIndex = parameters.Index;
                // Stored as 24-hour "HH:mm", so 6:30 PM becomes "18:30"; the save, edit and delete
                // paths parse this string back with Convert.ToDateTime.
                SetUntilTime = parameters.SwitchpointTime.ToString("HH:mm");
                ShowCancelButton = parameters.ShowDeleteButton;
                SaveButtonText = "ZoneScheduleApplySwitchpointSaveButton".Local();
               
            }
            else
            {
                // In add mode the defaults come from the location's system modes, and the time
                // starts at noon.
                SetupValues();
                SetUntilTime = "12:00";
                ShowCancelButton = false;
                SaveButtonText = "ZoneScheduleApplySwitchpointButton".Local();
                // Fan mode comes from the parameters in both branches, because SetupValues does
                // not set it.
                SwitchPointFanMode = parameters.SwitchPointFanMode;
            }

            // The picker list keeps the order of LocationSettings.AllowedFanModes but leaves out
            // Auto. When fan scheduling is off, the list stays null and EditFanSettings does
            // nothing.
            if (CanScheduleFanMode)
            {
                AllowedSetPointFanModes = new List<FanMode>();
                foreach (FanMode fanMode in LocationSettings.AllowedFanModes)
                {
                    if (!fanMode.Equals(FanMode.Auto))
                    {
                        AllowedSetPointFanModes.Add(fanMode);
                    }
                }
            }

            // ResetTemperature restores these snapshots: the opened switch point's values when
            // editing, and the SetupValues defaults when adding.
            _initialHeatTemperature = SwitchPointHeatTemperature;
            _initialCoolTemperature = SwitchPointCoolTemperature;
            CurrentDHWStatus = HotWaterStatus;
        }

        private double? _initialHeatTemperature;
        private double? _initialCoolTemperature;

        /// <summary>
        /// The hot water status the switch point had when the screen opened.
        /// </summary>
        public DhwStatus CurrentDHWStatus { get; private set; }

        /// <summary>
        /// The setpoint as text: heat, cool, or both as "heat - cool".
        /// </summary>
        public string TargetTemperatureText => SwitchPointHeatTemperature.HasValue && SwitchPointCoolTemperature.HasValue
            ? Helpers.StringUtils.ToTempString(SwitchPointHeatTemperature) + " - " + Helpers.StringUtils.ToTempString(SwitchPointCoolTemperature)
            : Helpers.StringUtils.ToTempString(SwitchPointHeatTemperature ?? SwitchPointCoolTemperature);

        /// <summary>
        /// Puts back the setpoints the screen opened with.
        /// </summary>
        public MyCommand ResetTemperature => new MyCommand(() =>
        {
            // Going through the setters refreshes the text and background colour as well. Every
            // read of ResetTemperature creates a new command.
            SwitchPointHeatTemperature = _initialHeatTemperature;
            SwitchPointCoolTemperature = _initialCoolTemperature;
        });

        public void ShowHelpGuide(bool show)
        {
            // Navigates only when show is true; false does nothing.
            if (show)
                ShowViewModel<HelpGuides.HelpGuideTempOverrideViewModel>();
        }

        /// <summary>
        /// Closes the screen; the schedule table reloads only when asked, not when the view just
        /// goes away.
        /// </summary>
        public void CloseView(bool reloadScheduleTable)
        {
            // Only the reload path publishes ReloadScheduleTableMessage (inside
            // UnsubscribeAndCloseView). The other path unsubscribes and closes without notifying
            // anyone.
            if (reloadScheduleTable)
            {
                UnsubscribeAndCloseView();
                return;
            }
            if (_setStringChosenToken != null)
            {
                MvxMessenger.Unsubscribe<StringPickerSelectionMadeMessage>(_setStringChosenToken);
                _setStringChosenToken = null;
            }
            Close(this);
        }

        /// <summary>
        /// Both setpoints are cleared first, so a mode the location lacks stays null. Heat + cool
        /// gives 15 and 17; cool only gives null and 17; neither mode gives 15 and null.
        /// </summary>
        private void SetupValues()
        {
            SwitchPointHeatTemperature = null;
            SwitchPointCoolTemperature = null;

            // The condition comes down to "has heat, or lacks cool", so a location with no heat or
            // cool mode still gets a heat setpoint.
            if (LocationSettings.HasHeatSystemMode|| (!LocationSettings.HasHeatSystemMode && !LocationSettings.HasCoolSystemMode))
            {
                SwitchPointHeatTemperature = 15;
            }

            if (LocationSettings.HasCoolSystemMode)
            {
                SwitchPointCoolTemperature = 17;
            }

            if(IsHotWaterDevice)
            {
                // New hot water switch points start as on, which also sets the status text and
                // colour.
                HotWaterStatus = DhwStatus.DhwOn;
            }
        }

        /// <summary>
        /// Every picker selection arrives here, but only FanSettings is handled. obj.Index points
        /// into AllowedSetPointFanModes, the same list whose converted strings EditFanSettings
        /// showed, so the two orders must match.
        /// </summary>
        private async void StringChosen(StringPickerSelectionMadeMessage obj)
        {
            try
            {
                if (obj.Type == StringPickerType.FanSettings)
                {
                    SwitchPointFanMode = AllowedSetPointFanModes[obj.Index];
                }
            }
            catch (Exception e)
            {
                // A null list or an index out of range is only written to debug output, and the
                // fan mode stays unchanged.
                Debug.Write(e);
            }
        }

        #endregion

        #region Data Binded Properties

        private int _switchPointIndex;

        public int SwitchPointIndex
        {
            get
            {
                return _switchPointIndex;
            }
            set
            {
                _switchPointIndex = value;
                RaisePropertyChanged(() => SwitchPointIndex);
            }
        }

        private string _zoneId;

        public string ZoneId
        {
            get
            {
                return _zoneId;
            }
            set
            {
                _zoneId = value;
                RaisePropertyChanged(() => ZoneId);
            }
        }

        private bool _isEditingSwitchPoint = false;

        public bool IsEditingSwitchPoint
        {
            get
            {
                return _isEditingSwitchPoint;
            }
            set
            {
                _isEditingSwitchPoint = value;
                RaisePropertyChanged(() => IsEditingSwitchPoint);
            }
        }

        private double? _switchPointHeatTemperature = null;
        public double? SwitchPointHeatTemperature
        {
            get
            {
                return _switchPointHeatTemperature;
            }
            set
            {
                _switchPointHeatTemperature = value;
                RaisePropertyChanged(() => SwitchPointHeatTemperature);
                // TargetTemperatureText is computed from both setpoints, so a change to either one
                // must raise it too.
                RaisePropertyChanged(() => TargetTemperatureText);
                // The colour always takes both setpoints, so it depends on the pair rather than on
                // this value alone.
                TemperatureBackgroundColor = TemperatureColorService.GetTemperatureColorFromTemperature(SwitchPointHeatTemperature, SwitchPointCoolTemperature);
            }
        }

        private double? _switchPointCoolTemperature = null;
        public double? SwitchPointCoolTemperature
        {
            get
            {
                return _switchPointCoolTemperature;
            }
            set
            {
                _switchPointCoolTemperature = value;
                RaisePropertyChanged(() => SwitchPointCoolTemperature);
                RaisePropertyChanged(() => TargetTemperatureText);
                TemperatureBackgroundColor = TemperatureColorService.GetTemperatureColorFromTemperature(SwitchPointHeatTemperature, SwitchPointCoolTemperature);
            }
        }

        private FanMode? _switchPointFanMode;
        public FanMode? SwitchPointFanMode
        {
            get
            {
                return _switchPointFanMode;
            }
            set
            {
                 _switchPointFanMode = value;
                 RaisePropertyChanged(() => SwitchPointFanMode);
            }
        }

        /// <summary>
        /// The backing field name differs from the property it holds, CanScheduleFanMode.
        /// </summary>
        private bool _hasSwitchPointFanSetting = false;

        public bool CanScheduleFanMode
        {
            get
            {
                return _hasSwitchPointFanSetting;
            }
            set
            {
                _hasSwitchPointFanSetting = value;
                RaisePropertyChanged(() => CanScheduleFanMode);
            }
        }

        /// <summary>
        /// The setpoint limits and the deadband are only stored for binding; nothing in this class
        /// checks the setpoints against them.
        /// </summary>
        private double _maxHeatSetPoint = 0;
        public double MaxHeatSetPoint
        {
            get
            {
                return _maxHeatSetPoint;
            }
            set
            {
                _maxHeatSetPoint = value;
                RaisePropertyChanged(() => MaxHeatSetPoint);
            }
        }

        private double _minHeatSetPoint = 0;
        public double MinHeatSetPoint
        {
            get
            {
                return _minHeatSetPoint;
            }
            set
            {
                _minHeatSetPoint = value;
                RaisePropertyChanged(() => MinHeatSetPoint);
            }
        }


        private double _maxCoolSetPoint = 0;
        public double MaxCoolSetPoint
        {
            get
            {
                return _maxCoolSetPoint;
            }
            set
            {
                _maxCoolSetPoint = value;
                RaisePropertyChanged(() => MaxCoolSetPoint);
            }
        }

        private double _minCoolSetPoint = 0;
        public double MinCoolSetPoint
        {
            get
            {
                return _minCoolSetPoint;
            }
            set
            {
                _minCoolSetPoint = value;
                RaisePropertyChanged(() => MinCoolSetPoint);
            }
        }

        protected string _setUntilTime;
        public string SetUntilTime
        {
            get
            {
                return _setUntilTime;
            }
            set
            {
                _setUntilTime = value;
                RaisePropertyChanged(() => SetUntilTime);
            }
        }

        private bool _isHudDisplayed;
        public bool IsHudDisplayed
        {
            get
            {
                return _isHudDisplayed;
            }
            set
            {
                _isHudDisplayed = value;
                RaisePropertyChanged(() => IsHudDisplayed);
                // DisplayHudMessage is published on every assignment, even when the value is the
                // same.
                MvxMessenger.Publish(new DisplayHudMessage(this, _isHudDisplayed));
            }
        }

        private bool _showCancelButton = false;
        public bool ShowCancelButton
        {
            get
            {
                return _showCancelButton;
            }
            set
            {
                _showCancelButton = value;
                RaisePropertyChanged(() => ShowCancelButton);
            }
        }

       
        private System.DayOfWeek _dayOfWeek;
        public System.DayOfWeek DayOfWeek
        {
            get
            {
                return _dayOfWeek;
            }
            set
            {
                _dayOfWeek = value;
                RaisePropertyChanged(() => DayOfWeek);
            }
        }

        private bool _isDatePickerDisplayed = false;
        public bool IsDatePickerDisplayed
        {
            get
            {
                return _isDatePickerDisplayed;
            }
            set
            {
                _isDatePickerDisplayed = value;
                RaisePropertyChanged(() => IsDatePickerDisplayed);
            }
        }

        private bool _isHotWaterDevice;
        public bool IsHotWaterDevice
        {
            get 
            {
                return _isHotWaterDevice;
            }
            set
            {
                _isHotWaterDevice = value;
                RaisePropertyChanged(() => IsHotWaterDevice);
            }
        }

        private DhwStatus _hotWaterStatus;
        public DhwStatus HotWaterStatus
        {
            get
            {
                return _hotWaterStatus;
            }
            set
            {
                _hotWaterStatus = value;
                RaisePropertyChanged(() => HotWaterStatus);
                UpdateHotWaterStatusText();
                // For hot water the on/off constants stand in for a heat temperature, with no cool
                // value. The colour of an edited hot water point is therefore set again here,
                // since Init assigns HotWaterStatus first.
                TemperatureBackgroundColor = TemperatureColorService.GetTemperatureColorFromTemperature(
                         _hotWaterStatus.Equals(DhwStatus.DhwOn) ? SharedConfig.ConstHotWaterOn : SharedConfig.ConstHotWaterOff, null);
            }
        }

        private string _hotWaterStatusText;
        public string HotWaterStatusText
        {
            get 
            {
                return _hotWaterStatusText;
            }
            set
            {
                _hotWaterStatusText = value;
                RaisePropertyChanged(() => HotWaterStatusText);
            }
        }

        private string _saveButtonText;
        public string SaveButtonText
        {
            get
            {
                return _saveButtonText;
            }
            set
            {
                _saveButtonText = value;
                RaisePropertyChanged(() => SaveButtonText);
            }
        }

        private TemperatureColor _temperatureBackgroundColor;
        public TemperatureColor TemperatureBackgroundColor
        {
            get
            {
                return _temperatureBackgroundColor;
            }
            set
            {
                // Change notification fires only when the colour differs, so setpoint edits that
                // keep the same colour do not rebind.
                if (_temperatureBackgroundColor != value)
                {
                    _temperatureBackgroundColor = value;
                    RaisePropertyChanged(() => TemperatureBackgroundColor);
                }
            }
        }

        private bool _isAutoChangeover = false;
        public bool IsAutoChangeover
        {
            get { return _isAutoChangeover; }
            set
            {
                _isAutoChangeover = value;
                RaisePropertyChanged(() => IsAutoChangeover);
            }
        }

        private double? _setpointDeadband = null;
        public double? SetpointDeadband
        {
            get { return _setpointDeadband; }
            set
            {
                _setpointDeadband = value;
                RaisePropertyChanged(() => SetpointDeadband);
            }
        }

        private List<FanMode> _allowedSetPointFanModes;
        public List<FanMode> AllowedSetPointFanModes
        {
            get { return _allowedSetPointFanModes; }
            set
            {
                _allowedSetPointFanModes = value;
                RaisePropertyChanged(() => AllowedSetPointFanModes);
            }
        }

        public void UpdateHotWaterStatusText()
        {
            // HotWaterStatusText is derived only here, and the HotWaterStatus setter calls this
            // method to keep the text in step.
            HotWaterStatusText = HotWaterStatus == DhwStatus.DhwOn ? "GenericOn".Local().ToUpper() : "GenericOff".Local().ToUpper();
        }

        #endregion

        #region UI Bound Commands

        public MyCommand SetUntilButtonClicked
        {
            get
            {
                return new MyCommand(() =>
                {
                }
                );
            }
        }

        public MvxCommand EditFanSettings
        {
            get
            {
                return new MvxCommand(() =>
               {
                   // The picker opens only when there is a real choice; with one mode or none, the
                   // command does nothing.
                   if (AllowedSetPointFanModes != null
                       && AllowedSetPointFanModes.Count > 1)
                   {
                       var converter = new FanModeValueConverter();
                       // The picker receives display strings from FanModeValueConverter, passed as
                       // a JSON string. The chosen index comes back through StringChosen.
                       var vals = AllowedSetPointFanModes.Select(x => converter.Convert(x, null, null, null))
                           .ToList();

                       // If the current mode is not in the list, for example Auto (which Init
                       // filtered out), IndexOf returns -1.
                       var i = SwitchPointFanMode != null
                           ? AllowedSetPointFanModes.IndexOf(SwitchPointFanMode.Value)
                           : 0;


                        ShowViewModel<StringPickerViewModel>(new StringPickerViewModel.Parameters
                                                                {SerializedStrings = JsonConvert.SerializeObject(vals),
                                                                    SelectedIndex = i,
                                                                    Title = "AddEditSwitchPointSetFanSettings".Local(),
                                                                    Type = StringPickerType.FanSettings,
                                                                    WrapSelectorWheel = false});
                   }
               }
                );
            }
        }

        public MvxCommand CancelButtonClicked
        {
            get
            {
                // Cancelling publishes only ReloadScheduleTableMessage, not ReloadScheduleMessage,
                // because nothing was saved.
                return new MvxCommand(UnsubscribeAndCloseView);
            }
        }

        public void UnsubscribeAndCloseView()
        {
            // Published before closing, so the table reloads even when no subscription is left to
            // remove.
            MvxMessenger.Publish(new ReloadScheduleTableMessage(this));
            // Unsubscribes only when the token is still held and the messenger reports listeners
            // for the picker message type.
            if (_setStringChosenToken != null && MvxMessenger.HasSubscriptionsFor<StringPickerSelectionMadeMessage>())
            {
                MvxMessenger.Unsubscribe<StringPickerSelectionMadeMessage>(_setStringChosenToken);
                _setStringChosenToken = null;
            }
            Close(this);
        }

        public MvxCommand SaveClicked
        {
            get
            {
                return new MvxCommand(() =>
                {
                    // The mode chosen in Init decides the call: add for a new switch point, edit
                    // for an existing one.
                    if (!IsEditingSwitchPoint)
                    {
                        StartSaveProcess();
                    }
                    else
                    {
                        StartEditProcess();
                    }
                }
                );
            }
        }

        public MvxCommand DeleteClicked
        {
            get
            {
                return new MvxCommand(StartDeleteProcess);
            }
        }

        public void StartDeleteProcess()
        {
            try
            {
                // The service call is synchronous, so the HUD and the network indicator stay up
                // for its whole duration.
                NetworkActivityIndicatorManager.Instance.ShowiOSNetworkActivity(this, true);
                IsHudDisplayed = true;

                // Parses "HH:mm" with the current culture, giving today's date; only the hour and
                // minute reach TimeOfDay. If parsing fails, the catch block below shows the
                // generic alert.
                System.DateTime time = System.Convert.ToDateTime(SetUntilTime);
                // The whole switch point is sent along with its index, zone and day. For hot
                // water, HeatSetpoint is the DhwStatus enum cast to decimal, not a temperature.
                var response = _scheduleCacheService.DeleteZoneSwitchPoint(
                    new ScheduleZoneSwitchPoint()
                    {
                        CoolSetpoint = SwitchPointCoolTemperature.HasValue ? (decimal?)SwitchPointCoolTemperature.Value : null,
                        HeatSetpoint = IsHotWaterDevice ? (decimal)HotWaterStatus : SwitchPointHeatTemperature.HasValue ? (decimal?)SwitchPointHeatTemperature.Value : null,
                        TimeOfDay = new TimeSpan(0, time.Hour, time.Minute, 0),
                        FanMode = SwitchPointFanMode
                    },
                    SwitchPointIndex,
                    ZoneId,
                    DayOfWeek);

                NetworkActivityIndicatorManager.Instance.ShowiOSNetworkActivity(this, false);

                // Only this exact status code counts as success; every other code gets the generic
                // alert.
                if (response.StatusCode == ErrorCode.ScheduleSwitchPointSwitchPointDeletedSuccessfully)
                {
                    IsHudDisplayed = false;
                    // Listeners receive ReloadScheduleMessage with true first, then
                    // ReloadScheduleTableMessage from UnsubscribeAndCloseView.
                    MvxMessenger.Publish(new ReloadScheduleMessage(this, true));
                    UnsubscribeAndCloseView();
                }
                else
                {
                    IsHudDisplayed = false;
                    _alert.ShowAlert("GenericWarning", "AddEditSwitchPointGenericErrorMessage", AlertPopupType.OK);
                }
            }
            catch
            {
                IsHudDisplayed = false;
                _alert.ShowAlert("GenericWarning", "AddEditSwitchPointGenericErrorMessage", AlertPopupType.OK);
            }
        }

        /// <summary>
        /// Edit works like delete, but it also identifies the switch point by SwitchPointIndex and
        /// shows a separate alert when the new time clashes with an existing point.
        /// </summary>
        public void StartEditProcess()
        {
            try
            {
                NetworkActivityIndicatorManager.Instance.ShowiOSNetworkActivity(this, true);
                IsHudDisplayed = true;

                System.DateTime time = System.Convert.ToDateTime(SetUntilTime);
                ScheduleCacheUpdateResponse response = _scheduleCacheService.EditZoneSwitchPoint(
                    new ScheduleZoneSwitchPoint()
                    {
                        CoolSetpoint = SwitchPointCoolTemperature.HasValue ? (decimal?)SwitchPointCoolTemperature.Value : null,
                        HeatSetpoint = IsHotWaterDevice ? (decimal)HotWaterStatus : SwitchPointHeatTemperature.HasValue ? (decimal?)SwitchPointHeatTemperature.Value : null,
                        TimeOfDay = new TimeSpan(0, time.Hour, time.Minute, 0),
                        FanMode = CanScheduleFanMode ? SwitchPointFanMode : null
                    },
                    SwitchPointIndex,
                    ZoneId,
                    DayOfWeek);

                NetworkActivityIndicatorManager.Instance.ShowiOSNetworkActivity(this, false);

                if (response.StatusCode == ErrorCode.ScheduleSwitchPointUpdatedSuccessfully)
                {
                    IsHudDisplayed = false;
                    MvxMessenger.Publish(new ReloadScheduleMessage(this, true));
                    UnsubscribeAndCloseView();
                }
                else if (response.StatusCode == ErrorCode.ScheduleSwitchPointAlreadyExists)
                {
                    IsHudDisplayed = false;
                    _alert.ShowAlert("GenericWarning", "AddEditDuplicateSwitchPointErrorMessage", AlertPopupType.OK);
                }
                else
                {
                    IsHudDisplayed = false;
                    _alert.ShowAlert("GenericWarning", "AddEditSwitchPointGenericErrorMessage", AlertPopupType.OK);
                }
            }
            catch
            {
                IsHudDisplayed = false;
                _alert.ShowAlert("GenericWarning", "AddEditSwitchPointGenericErrorMessage", AlertPopupType.OK);
            }
        }

        /// <summary>
        /// Add builds the same switch point as edit but passes no index. Both share the duplicate
        /// handling and the success flow.
        /// </summary>
        public void StartSaveProcess()
        {
            try
            {
                NetworkActivityIndicatorManager.Instance.ShowiOSNetworkActivity(this, true);
                IsHudDisplayed = true;

                System.DateTime time = System.Convert.ToDateTime(SetUntilTime);
                ScheduleCacheUpdateResponse response = _scheduleCacheService.AddZoneSwitchPoint(
                    new ScheduleZoneSwitchPoint()
                    {
                        CoolSetpoint = SwitchPointCoolTemperature.HasValue ? (decimal?)SwitchPointCoolTemperature.Value : null,
                        HeatSetpoint = IsHotWaterDevice ? (decimal)HotWaterStatus : SwitchPointHeatTemperature.HasValue ? (decimal?)SwitchPointHeatTemperature.Value : null,
                        TimeOfDay = new TimeSpan(0, time.Hour, time.Minute, 0),
                        FanMode = CanScheduleFanMode ? SwitchPointFanMode : null
                    },
                    ZoneId,
                    DayOfWeek,
                    true);

                NetworkActivityIndicatorManager.Instance.ShowiOSNetworkActivity(this, false);

                if (response.StatusCode == ErrorCode.ScheduleSwitchPointAddedSuccessfully)
                {
                    IsHudDisplayed = false;
                    MvxMessenger.Publish(new ReloadScheduleMessage(this, true));
                    UnsubscribeAndCloseView();
                }
                else if (response.StatusCode == ErrorCode.ScheduleSwitchPointAlreadyExists)
                {
                    IsHudDisplayed = false;
                    _alert.ShowAlert("GenericWarning", "AddEditDuplicateSwitchPointErrorMessage", AlertPopupType.OK);
                }
                else
                {
                    IsHudDisplayed = false;
                    _alert.ShowAlert("GenericWarning", "AddEditSwitchPointGenericErrorMessage", AlertPopupType.OK);
                }
            }
            catch (Exception)
            {
                IsHudDisplayed = false;
                _alert.ShowAlert("GenericWarning", "AddEditSwitchPointGenericErrorMessage", AlertPopupType.OK);
            }
        }

        #endregion

        #region Parameters

        /// <summary>
        /// The navigation bundle that Init reads; every value is copied once there. For hot water
        /// devices, SwitchpointHeatTemperature carries the on/off state as 1 or another value.
        /// </summary>
        public class Parameters
        {
            public Parameters()
            {
            }

            /// <summary>
            /// Cast to System.DayOfWeek in Init, so 0 is Sunday.
            /// </summary>
            public int DayOfWeek { get; set; }

            public bool IsEditing { get; set; }

            public bool IsHotWaterDevice { get; set; }

            public DateTime SwitchpointTime { get; set; }

            public string ZoneId { get; set; }

            public double? SwitchpointHeatTemperature { get; set; }

            public double? SwitchpointCoolTemperature { get; set; }

            public int Index { get; set; }

            public bool ShowDeleteButton { get; set; }
            
            public double MinHeatPoint { get; set; }

            public double MaxHeatPoint { get; set; }

            public double MinCoolPoint { get; set; }

            public double MaxCoolPoint { get; set; }

            public double? SetpointDeadband { get; set; }

            /// <summary>
            /// This is not nullable, so a caller who leaves it unset passes default(FanMode), which
            /// Init assigns in both modes.
            /// </summary>
            public FanMode SwitchPointFanMode { get; set; }
        }

        #endregion
    }
}
