/*
 * Backs a screen that sets a system quick action, such as Boost, Away or Hotwater, either
 * permanently or until a chosen time. Init copies the navigation parameters and the location's
 * system-mode configuration into bindable properties and builds the duration lists. Choices that
 * arrive as a StringPickerSelectionMadeMessage or through UpdateSetUntil(string) go to
 * StringChosen, which keeps SetUntilDate in location wall-clock time. SaveClick converts that time
 * to UTC, and PutQuickAction sends it, then publishes result messages or handles the error code.
 * The constructor's messenger subscriptions stay alive until EnsureMessageSubscriptionsRemoved
 * disposes them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform;
using Lantalia.App.Core.Helpers;
using Lantalia.DataServices.Facades.Interfaces;
using Lantalia.DataServices.Facades.Models;
using Lantalia.DataServices.Facades.Models.Enums;
using System.Linq;
using Lantalia.DataServices.Facades.Models.Models;
using Lantalia.DataServices.Facades.Models.RequestResponses.App;
using Lantalia.App.Core.Messages;
using Lantalia.App.Core.Services;
using Jallavik.Localisation;
using Newtonsoft.Json;
using Lantalia.App.Core.Enums;
using MvvmCross.Platform.Platform;
using System.Threading.Tasks;

namespace Lantalia.App.Core.ViewModels
{
    public class QuickActionsSettingsViewModel : BaseAuthenticationViewModel
    {
        readonly IAnalyticsService _analyticsService;
        readonly IAlert _alert;
        readonly ILocationSettings _locationSettings;
        readonly IQuickActionsFacade _quickActionsFacade;
        /// <summary>
        /// Shared by ShowDatePicker, GetUntilData, GetUntilDataIndex and StringChosen. The picker
        /// entries are formatted with it and parsed back with ParseExact, and SetUntilDate is
        /// matched against the entries by formatting it the same way. All four must keep the same
        /// pattern and culture, or parsing throws and the selection falls back to index 0.
        /// </summary>
        const string DateFormat = "d MMMM yyyy";
        /// <summary>
        /// Display form for SetUntilText after a date is chosen: a two-digit day and an abbreviated
        /// month name in the thread's current culture, with no year.
        /// </summary>
        const string ShortDateFormat = "dd MMM";

        /// <summary>
        /// These tokens keep the three messenger subscriptions made in the constructor alive;
        /// EnsureMessageSubscriptionsRemoved disposes them and sets them to null.
        /// </summary>
        MvxSubscriptionToken _closeMessageToken;
        MvxSubscriptionToken _setUntilUpdateToken;
        MvxSubscriptionToken _setStringChosenToken;

        #region Properties

        /// <summary>
        /// The Config values are copied in Init from the location's configuration entry for this
        /// quick action. When Away has no entry, they keep their defaults of null or false.
        /// </summary>
        TimeSpan? _configTimingResolution = null;

        public TimeSpan? ConfigTimingResolution
        {
            get { return _configTimingResolution; }
            set
            {
                _configTimingResolution = value;
                RaisePropertyChanged(() => ConfigTimingResolution);
            }
        }

        HeatingSystemTimingMode? _configTimingMode = null;
        public HeatingSystemTimingMode? ConfigTimingMode
        {
            get { return _configTimingMode; }
            set
            {
                _configTimingMode = value;
                RaisePropertyChanged(() => ConfigTimingMode);
            }
        }

        TimeSpan? _configMaxDuration = null;

        public TimeSpan? ConfigMaxDuration
        {
            get { return _configMaxDuration; }
            set
            {
                _configMaxDuration = value;
                RaisePropertyChanged(() => ConfigMaxDuration);
            }
        }

        bool _configCanBeTemporary;

        public bool ConfigCanBeTemporary
        {
            get { return _configCanBeTemporary; }
            set
            {
                _configCanBeTemporary = value;
                RaisePropertyChanged(() => ConfigCanBeTemporary);
            }
        }

        bool _configCanBePermanent;

        public bool ConfigCanBePermanent
        {
            get { return _configCanBePermanent; }
            set
            {
                _configCanBePermanent = value;
                RaisePropertyChanged(() => ConfigCanBePermanent);
            }
        }

        /// <summary>
        /// After Init this holds a single entry: Hours for Boost, Days for every other action.
        /// </summary>
        List<TimeUnit> _timeUnits;

        public List<TimeUnit> TimeUnits
        {
            get { return _timeUnits; }
            set
            {
                _timeUnits = value;
                RaisePropertyChanged(() => TimeUnits);
            }
        }

        /// <summary>
        /// Member names appear verbatim in SystemModeTypeText through the enum's ToString, so
        /// renaming a member changes the displayed text.
        /// </summary>
        public enum TimeUnit
        {
            Days = 0,
            Weeks = 1,
            Hours = 2
        }

        TimeUnit _currentTimeUnit;

        public TimeUnit CurrentTimeUnit
        {
            get { return _currentTimeUnit; }
            set
            {
                _currentTimeUnit = value;
                // Rebuilds SystemModeTypeText, which also depends on CurrentDuration, before
                // raising this property's own change notice.
                SetSystemModeTypeText();
                RaisePropertyChanged(() => CurrentTimeUnit);
            }
        }

        /// <summary>
        /// True means no end time, and PutQuickAction then sends Permanent with no date. Init sets
        /// it from whether a set-until string arrived, and PermanentClicked and SetUntilClicked
        /// toggle it.
        /// </summary>
        bool _isPermanentlySet;

        public bool IsPermanentlySet
        {
            get { return _isPermanentlySet; }
            set
            {
                _isPermanentlySet = value;
                RaisePropertyChanged(() => IsPermanentlySet);
            }
        }

        bool _supportsSetUntil;

        public bool SupportsSetUntil
        {
            get { return _supportsSetUntil; }
            set
            {
                _supportsSetUntil = value;
                RaisePropertyChanged(() => SupportsSetUntil);
            }
        }

        /// <summary>
        /// Set by StringChosen from a chosen hour entry and reset to 1 at the end of Init; every
        /// change rebuilds SystemModeTypeText.
        /// </summary>
        int _currentDuration;

        public int CurrentDuration
        {
            get { return _currentDuration; }
            set
            {
                _currentDuration = value;
                SetSystemModeTypeText();
                RaisePropertyChanged(() => CurrentDuration);
            }
        }

        string _locationId;

        public string LocationId
        {
            get { return _locationId; }
            set
            {
                _locationId = value;
                RaisePropertyChanged(() => LocationId);
            }
        }

        string _systemId;

        public string SystemId
        {
            get { return _systemId; }
            set
            {
                _systemId = value;
                RaisePropertyChanged(() => SystemId);
            }
        }

        /// <summary>
        /// Filled in Init with whole numbers from 0 up to the configured maximum, counted in the
        /// current time unit.
        /// </summary>
        List<int> _durationValues;

        public List<int> DurationValues
        {
			get { return _durationValues; }
            set
            {
                _durationValues = value;
                RaisePropertyChanged(() => DurationValues);
            }
        }

        void SetSystemModeTypeText()
        {
            // Example: CurrentDuration 3 with CurrentTimeUnit Hours gives "3 Hours". The number is
            // formatted with the current culture, and the unit is the enum member name, not a
            // localised word.
            SystemModeTypeText = string.Format("{0} {1}", CurrentDuration, CurrentTimeUnit);
        }

        string _systemModeTypeText;

        public string SystemModeTypeText
        {
            get
            {
                return _systemModeTypeText;
            }
            set
            {
                _systemModeTypeText = value;
                RaisePropertyChanged(() => SystemModeTypeText);
            }
        }

        QuickActionType _quickActionType;

        public QuickActionType QuickActionType
        {
            get { return _quickActionType; }
            set
            {
                _quickActionType = value;
                // Recomputed on every set: it is false only for Hotwater and true for every other
                // quick action.
                SupportsSetUntil = _quickActionType != QuickActionType.Hotwater;
                RaisePropertyChanged(() => QuickActionType);
            }
        }

        int _menuPosition;

        public int MenuPosition
        {
            get { return _menuPosition; }
            set
            {
                _menuPosition = value;
                RaisePropertyChanged(() => MenuPosition);
            }
        }

        string _setUntilText;

        public string SetUntilText
        {
            get { return _setUntilText; }
            set
            {
                _setUntilText = value;
                RaisePropertyChanged(() => SetUntilText);
            }
        }

        string _setUntilLabelText;

        public string SetUntilLabelText
        {
            get { return _setUntilLabelText; }
            set
            {
                _setUntilLabelText = value;
                RaisePropertyChanged(() => SetUntilLabelText);
            }
        }

        /// <summary>
        /// Holds the chosen end as location wall-clock time, not UTC, even when its Kind is Utc;
        /// null means permanent. Init, StringChosen, UpdateSetUntil, PermanentClicked and
        /// SetUntilClicked write it. It is turned into UTC only in GetUTCTimeFromPickerTime when
        /// saving.
        /// </summary>
        DateTime? _setUntilDate;

        public DateTime? SetUntilDate
        {
            get
            {
                return _setUntilDate;
            }
            set
            {
                _setUntilDate = value;
                RaisePropertyChanged(() => SetUntilDate);
            }
        }

        bool _otaActive;

        public bool OtaActive
        {
            get { return _otaActive; }
            set
            {
                _otaActive = value;
                RaisePropertyChanged(() => OtaActive);
            }
        }

        /// <summary>
        /// Busy overlay flag. It is set true when saving starts. It is reset when PutQuickAction
        /// finishes a Success or Failure response, when SaveClick catches an exception, or when
        /// CloseModal arrives.
        /// </summary>
        bool _isHudDisplayed = false;

        public bool IsHudDisplayed
        {
            get { return _isHudDisplayed; }
            set
            {
                _isHudDisplayed = value;
                RaisePropertyChanged(() => IsHudDisplayed);
            }
        }

        bool _isDatePickerDisplayed;

        public bool IsDatePickerDisplayed
        {
            get { return _isDatePickerDisplayed; }
            set
            {
                _isDatePickerDisplayed = value;
                RaisePropertyChanged(() => IsDatePickerDisplayed);
            }
        }

        #endregion

        public QuickActionsSettingsViewModel(IQuickActionsFacade quickActionsFacade,
                                             IAnalyticsService analyticsService,
                                             IAlert alert,
                                             ILocationSettings locationSettings)
        {
            _analyticsService = analyticsService;
            _alert = alert;
            _locationSettings = locationSettings;
            _quickActionsFacade = quickActionsFacade;

            // Called before subscribing, so no token is left over and the base class cleanup runs
            // first. The handlers are registered on the main thread, so they can update bound
            // properties directly.
            EnsureMessageSubscriptionsRemoved();

            _setUntilUpdateToken = MvxMessenger.SubscribeOnMainThread<QuickActionsSetUntilTimeChangedMessage>(UpdateSetUntil);
            _setStringChosenToken = MvxMessenger.SubscribeOnMainThread<StringPickerSelectionMadeMessage>(StringChosen);
            _closeMessageToken = MvxMessenger.SubscribeOnMainThread<CloseModal>((obj) => CloseView(obj));
        }

        void StringChosen(StringPickerSelectionMadeMessage obj)
        {
            // Hour entries are localised template text with the number filled in. The number is
            // recovered by deleting the template's word part and parsing what remains.
            if (obj.Type == StringPickerType.NumberOfHours)
            {
                // Removing "{0}" leaves only each template's word part. The plural is tried first
                // because the singular word can sit inside the plural one. For instance, if the
                // templates were "{0} hour" and "{0} hours", stripping " hour" from "3 hours"
                // would leave "3s", while stripping " hours" leaves "3".
                var singleString = LanguageExtensions.Local("TimeHour").Replace("{0}", "").ToLower();
                var pluralString = LanguageExtensions.Local("TimeHours").Replace("{0}", "").ToLower();
                string numberOnly;
                if (obj.Value.ToLower().IndexOf(pluralString, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    numberOnly = obj.Value.ToLower().Replace(pluralString, "");
                }
                else {
                    numberOnly = obj.Value.ToLower().Replace(singleString, "");
                }
                int duration;
                // When what remains is not an integer, nothing changes, and the previous duration
                // and date stay.
                if (int.TryParse(numberOnly, out duration))
                {
                    CurrentDuration = duration;

                    // The end time is the location's current wall-clock time plus the chosen
                    // hours. Example: at 10:00 UTC, with TimeOffsetMinutes 60 and 3 hours chosen,
                    // it is 14:00.
                    SetUntilDate = DateTime.UtcNow.AddMinutes(_locationSettings.TimeOffsetMinutes) + TimeSpan.FromHours(CurrentDuration);
					// Uses the singular template for exactly 1 hour and the plural one otherwise,
					// and lowercases the result for display.
					SetUntilText = LanguageExtensions.Local((CurrentDuration > 1) ? "TimeHours" : "TimeHour", CurrentDuration).ToLower();
                }
            }
            else {

                // The picker strings were built with DateFormat after
                // SetValidCultureToCurrentThread, so the text is parsed back with the same format
                // and CurrentUICulture. AssumeUniversal together with AdjustToUniversal gives a
                // Utc-kind value with no shift, so the chosen day stays unchanged. For example, "5
                // March 2024" becomes 5 March 00:00 with Kind Utc. The value stays location
                // wall-clock time; SaveClick sends it converted.
                var date = DateTime.ParseExact(obj.Value, DateFormat, CultureInfo.CurrentUICulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal);
                SetUntilDate = date;
                // The display text uses ShortDateFormat, so the year chosen in the picker is not
                // shown.
                SetUntilText = date.ToString(ShortDateFormat);
            }
        }

        /// <summary>
        /// Handles a CloseModal message from any sender. It stops the network activity indicator
        /// and hides the overlay before closing, so neither stays on once the screen goes.
        /// </summary>
        void CloseView(CloseModal obj)
        {
            MvxTrace.Trace("Received CloseModel");
            NetworkActivityIndicatorManager.Instance.ShowiOSNetworkActivity(this, false);
            IsHudDisplayed = false;
            Close(this);
        }

        void UpdateSetUntil(QuickActionsSetUntilTimeChangedMessage obj)
        {
            // Takes the date as sent, with no conversion. The message must carry a date, because
            // .Value is read to build the short text.
            SetUntilDate = obj.UntilDate;
            SetUntilText = SetUntilDate.Value.ToString(ShortDateFormat);
        }

        public void Init(Parameters parameters)
        {
            // QuickActionType is set first because the configuration lookup, the SupportsSetUntil
            // flag and the Boost branch below all read it.
            QuickActionType = parameters.QuickActionType;
            MenuPosition = parameters.MenuPositon;
            OtaActive = parameters.SystemModeIsActive;

            try
            {
                // FirstOrDefault yields null when the location has no entry for this action, and
                // reading its members then throws. The catch rethrows for every action except
                // Away, so only Away can open without configuration.
                var actionConf = _locationSettings.SystemModesConfiguration.FirstOrDefault(x => x.SystemMode == QuickActionType);
                ConfigCanBePermanent = actionConf.CanBePermanent;  
                ConfigCanBeTemporary = actionConf.CanBeTemporary;
                ConfigMaxDuration = actionConf.MaxDuration;
                ConfigTimingMode = actionConf.TimingMode;
                ConfigTimingResolution = actionConf.TimingResolution;
            }
            catch (Exception ex)
            {
                if (QuickActionType != QuickActionType.Away)
                    throw ex;
            }

            // No set-until string means the action is currently permanent, and the text shows the
            // select prompt.
            if (string.IsNullOrEmpty(parameters.SystemModeSetUntil))
            {
                SetUntilText = LanguageExtensions.Local("GenericSelectText");
                IsPermanentlySet = true;
            }
            else {
                // The raw string is shown as given. When it also parses as a date in the current
                // culture, it becomes SetUntilDate; otherwise SetUntilDate keeps its value, and
                // the screen is still not permanent.
                SetUntilText = parameters.SystemModeSetUntil;
                DateTime date;
                if (DateTime.TryParse(parameters.SystemModeSetUntil, out date))
                {
                    // A date parsed without a year takes the current year, so one that falls
                    // before now is moved a year ahead. For example, on 20 December a value of 2
                    // January parses to this past January and becomes next January. On a fresh
                    // view model CurrentDuration is still 0 here, so the comparison is against the
                    // location's current time.
                    if (date.CompareTo(DateTime.UtcNow.AddMinutes(_locationSettings.TimeOffsetMinutes) + TimeSpan.FromHours(CurrentDuration)) < 0)
                    {
                        date = date.AddYears(1);
                    }
                    SetUntilDate = date;
                }
                IsPermanentlySet = false;
            }
            // The snapshot is taken after the set-until string is parsed and before any user
            // change.
            InitialSetUntilDate = SetUntilDate;

            TimeUnits = new List<TimeUnit>();
            DurationValues = new List<int>();

            if (QuickActionType == QuickActionType.Boost)
            {
                SetUntilLabelText = LanguageExtensions.Local("SetQuickModeSetQuickModeForButton").ToUpper();

                TimeUnits.Add(TimeUnit.Hours);
                CurrentTimeUnit = TimeUnit.Hours;

                if(ConfigMaxDuration.HasValue)
                {
                    // Boost offers whole hours from 0 to the maximum. A 4-hour maximum gives 0 to
                    // 4; a fractional 4.5 hours gives 0 to 5, since the bound is then 5.5.
                    for (int i = 0; i < ConfigMaxDuration.Value.TotalHours+1; i++)
                    {
                        DurationValues.Add(i);
                    }
                }
            }
            else {
                SetUntilLabelText = LanguageExtensions.Local("GenericSetUntilDate");

                TimeUnits.Add(TimeUnit.Days);
                CurrentTimeUnit = TimeUnit.Days;

                if (ConfigMaxDuration.HasValue)
                {
                    // Other actions offer whole days from 0 to the maximum inclusive. A 7-day
                    // maximum gives 0 to 7, and 7.5 days still gives 0 to 7. Without a maximum,
                    // both branches leave the list empty.
                    for (int i = 0; i <= ConfigMaxDuration.Value.TotalDays; i++)
                    {
                        DurationValues.Add(i);
                    }
                }
            }

            LocationId = parameters.LocationId;
            SystemId = parameters.SystemId;
            // Every screen starts at a duration of 1 in the unit chosen above.
            CurrentDuration = 1;

			SetSystemModeTypeText ();
        }

        /// <summary>
        /// Navigation parameter object passed to Init, built through its public parameterless
        /// constructor, with the settable properties filled from the navigation request.
        /// </summary>
        public class Parameters
        {
            public Parameters()
            {
            }

            public QuickActionType QuickActionType { get; set; }

            public int MenuPositon { get; set; }

            public bool SystemModeIsActive { get; set; }

            /// <summary>
            /// Null or empty means permanent. Otherwise Init shows the value as given and parses it
            /// with DateTime.TryParse.
            /// </summary>
            public string SystemModeSetUntil { get; set; }

            public string LocationId { get; set; }

            public string SystemId { get; set; }

        }

        /// <summary>
        /// Turns SetUntilDate, a location wall-clock time, into UTC, so SetUntilDate must have a
        /// value. Day choices are cut to midnight of the chosen day; Boost keeps the hour and
        /// minute and drops the seconds.
        /// </summary>
        protected virtual DateTime GetUTCTimeFromPickerTime(int offsetMinutes)
        {
            DateTime localTime;
            if (QuickActionType != QuickActionType.Boost)
            {
                localTime = new DateTime(SetUntilDate.Value.Year,
                                         SetUntilDate.Value.Month,
                                         SetUntilDate.Value.Day,
                                         0,
                                         0,
                                         0,
                                         DateTimeKind.Utc);
            }
            else {
                localTime = new DateTime(SetUntilDate.Value.Year,
                                         SetUntilDate.Value.Month,
                                         SetUntilDate.Value.Day,
                                         SetUntilDate.Value.Hour,
                                         SetUntilDate.Value.Minute,
                                         0,
                                         DateTimeKind.Utc);
            }

            DateTime UTCTime;
            if (_locationSettings.UsingDayLightSaving)
            {
                // With daylight saving in use, the conversion is left to
                // DateUtils.DaylightSavingTime, with the offset passed in minutes.
                UTCTime = DateUtils.DaylightSavingTime(localTime, Convert.ToDouble(offsetMinutes));
            }
            else {
                // Otherwise the time is read as being at the fixed offset and shifted back. For
                // example, 5 March 00:00 with offset 60 gives 4 March 23:00 UTC, and with offset
                // -300 gives 5 March 05:00 UTC. The Kind is reset to Unspecified first because
                // DateTimeOffset rejects a Utc-kind DateTime paired with a nonzero offset.
                UTCTime = new DateTimeOffset(DateTime.SpecifyKind(localTime, DateTimeKind.Unspecified), TimeSpan.FromMinutes(Convert.ToDouble(offsetMinutes))).UtcDateTime;
            }

            return UTCTime;
        }

        public IMvxCommand SaveClick
        {
            get
            {
                // Each read of SaveClick builds a new command. The overlay is shown before the
                // conversion, and the catch hides it again if the conversion or the synchronous
                // start of PutQuickAction throws.
                return new MvxCommand(() =>
                {
                    IsHudDisplayed = true;
                    try
                    {
                        // SetUntilDate keeps the picker time, so Save pressed again after a
                        // failure sends the same time. A null date, meaning permanent, is sent
                        // unchanged.
                        DateTime? untilDate = SetUntilDate;
                        if (SetUntilDate.HasValue)
                        {
                            // Convert the new date from local timezone to UTC 
                           untilDate = GetUTCTimeFromPickerTime(_locationSettings.TimeOffsetMinutes);
                        }

					    PutQuickAction(QuickActionType, untilDate);
                    }
                    catch (Exception ex)
                    {
                        IsHudDisplayed = false;
                        Mvx.Trace("Problem Setting date time from quick action picker: " + ex.Message);
                    }
                });
            }
        }

        public async Task PutQuickAction(QuickActionType quickAction, DateTime? dateTime)
        {
            QuickActionRequestPutBySystemId request = null;

            // Permanent or Away sends Permanent true with no next time. The dateTime argument is
            // then ignored, including the one CancelOTAClick passes.
            if (IsPermanentlySet || quickAction == QuickActionType.Away)
            {
                request = new QuickActionRequestPutBySystemId()
                {
                    SystemId = SystemId,

                    AccessToken = CoreConfigSettings.AccessTokenInMemory,
                    RefreshToken = LocalDataStore.GetCurrentRefreshToken(),
                    QuickAction = quickAction,
                    Permanent = true
                };
            }
            else {
                // Timed request carrying the UTC end time that SaveClick converted.
                request = new QuickActionRequestPutBySystemId()
                {
                    SystemId = SystemId,
                    AccessToken = CoreConfigSettings.AccessTokenInMemory,
                    RefreshToken = LocalDataStore.GetCurrentRefreshToken(),
                    QuickAction = quickAction,
                    QuickActionNextTime = dateTime,
                    Permanent = false,
                };
            }
            IsHudDisplayed = true;
            NetworkActivityIndicatorManager.Instance.ShowiOSNetworkActivity(this, true);

            var response = await _quickActionsFacade.PutQuickActionByLocationId(request);

            // Success with content publishes the success state and a
            // TemperatureOrQuickActionChangedMessage. Success with null content publishes the
            // failed state and shows the error alert. In both cases the tokens are updated from
            // the response, and the indicator and overlay are cleared.
            if (response.Status == ResponseStatus.Success)
            {
                var content = response.Content;
                if (content != null)
                {
                    MvxMessenger.Publish(new QuickActionSettingsMessage(this, QuickActionSettingsMessage.QuickActionSettingsState.Success));
                    MvxMessenger.Publish(new TemperatureOrQuickActionChangedMessage(this));
                }
                else {
                    MvxMessenger.Publish(new QuickActionSettingsMessage(this, QuickActionSettingsMessage.QuickActionSettingsState.Failed));
                    _alert.ShowAlert("GenericErrorUpdating", "SetQuickActionErrorUpdatingMessage", AlertPopupType.OK);
                }

                UpdateOAuthTokensIfRequired(response);
                NetworkActivityIndicatorManager.Instance.ShowiOSNetworkActivity(this, false);
                IsHudDisplayed = false;
            }
            else {

                // A status other than Success or Failure matches neither branch, so the indicator
                // and overlay stay as set above. On Failure, a failed SetTemperatureMessage is
                // published whatever the error code.
                if (response.Status == ResponseStatus.Failure)
                {
                    MvxMessenger.Publish(new SetTemperatureMessage(this, SetTemperatureMessage.SetTemperatureState.Failed));
                    // Only the first error's code is read, so a Failure response must carry at
                    // least one error. SystemOffline closes this screen before showing the
                    // maintenance screen, NotAuthorised goes to the base class handler, and any
                    // other code gets the generic server alert.
                    switch (response.ErrorResponse[0].Code)
                    {
                        case ErrorCode.EulaNotAgreed:
                            ShowEulaViewIfNotShowing();
                            break;
                        case ErrorCode.SystemOffline:
                            Close(this);
                            ShowViewModel<MaintenanceModeViewModel>();
                            break;
                        case ErrorCode.InvalidRequest:
                            MvxMessenger.Publish(new AnalyticsTrackEventMessage(this, "QuickActionSettingsViewModel", "AuthorisationTimeOut", "PutQuickAction: " + ErrorCode.InvalidRequest.ToString()));
                            _alert.ShowAlert("GenericErrorUpdating", "SetQuickActionWarningUpdatingMessage", AlertPopupType.OK);
                            break;
                        case ErrorCode.RequestValueChanged:
                            MvxMessenger.Publish(new AnalyticsTrackEventMessage(this, "QuickActionSettingsViewModel", "SetTemperatureFailure", "PutQuickAction: " + ErrorCode.RequestValueChanged.ToString()));
                            _alert.ShowAlert("GenericErrorUpdating", "SetQuickActionErrorUpdatingMessage", AlertPopupType.OK);
                            break;
                        case ErrorCode.NotAuthorised:
                            HandleUnAuthorisedError(false);
                            break;
                        default:
                            MvxMessenger.Publish(new AnalyticsTrackEventMessage(this, "API Request", "Error:", response.Status.ToString()));
                            _alert.ShowAlert("GenericServerErrorMessageTitle", "GenericServerErrorMessage", AlertPopupType.OK);
                            break;
                    }

                    NetworkActivityIndicatorManager.Instance.ShowiOSNetworkActivity(this, false);
                    IsHudDisplayed = false;
                }
            }
        }

        public IMvxCommand CancelClick
        {
            get
            {
                // Closes without saving. The set-until text is reset to the select prompt unless
                // the action was active when the screen opened.
                return new MvxCommand(() =>
                {
                    MvxTrace.Trace("CancelClick");

                    if (!OtaActive)
                    {
                        SetUntilText = LanguageExtensions.Local("GenericSelectText");
                    }

                    Close(this);
                });
            }
        }

        public IMvxCommand PermanentClicked
        {
            get
            {
                return new MvxCommand(() =>
                {
                    MvxTrace.Trace("PermanentClicked");

                    // Switching to permanent clears SetUntilDate so SaveClick sends no date. When
                    // the screen is already permanent, only the picker is hidden.
                    if (!IsPermanentlySet)
                    {
                        IsPermanentlySet = true;
                        SetUntilDate = null;
                        SetUntilText = LanguageExtensions.Local("GenericSelectText");
                    }
                    IsDatePickerDisplayed = false;
                });
            }
        }

        public IMvxCommand SetUntilClicked
        {
            get
            {
                return new MvxCommand(() =>
                {
                    // Leaving permanent mode seeds SetUntilDate with the location's current
                    // wall-clock time, so the picker and SaveClick have a value. A date already
                    // chosen is kept.
                    if (IsPermanentlySet)
                    {
                        SetUntilDate = DateTime.UtcNow.AddMinutes(_locationSettings.TimeOffsetMinutes);
                        IsPermanentlySet = false;
                    }

                    IsDatePickerDisplayed = true;
                });
            }
        }

        public IMvxCommand CancelOTAClick
        {
            get
            {
                return new MvxCommand(() =>
                {
                    IsHudDisplayed = true;

                    // Sends Away at once. PutQuickAction treats Away as permanent, so the date
                    // passed here is not placed in the request.
                    PutQuickAction(QuickActionType.Away, DateTime.UtcNow.AddMinutes(_locationSettings.TimeOffsetMinutes));
                });
            }
        }

        public IMvxCommand ShowDatePicker
        {
            get
            {
                return new MvxCommand(() =>
                {
                    if (QuickActionType == QuickActionType.Boost)
                    {
						// Builds 24 entries, where entry i reads i + 1 hours, using the singular
						// template only for entry 0. StringChosen strips these texts, and
						// GetUntilDataIndex counts on the same layout.
						string[] items = new string[24];

						for(int i = 0; i < 24; i++)
						{
							items[i] = LanguageExtensions.Local(((i > 0) ? "TimeHours" : "TimeHour"), (i + 1)).ToLower();
						}

                        ShowViewModel<StringPickerViewModel>(new StringPickerViewModel.Parameters
                        {
							Title = LanguageExtensions.Local("SetQuickModeSetQuickModeForButton"),
							SerializedStrings = JsonConvert.SerializeObject(items),
                            SelectedIndex = 0,
                            WrapSelectorWheel = false,
                            Type = StringPickerType.NumberOfHours
                        });
                    }
                    else {
                        var localisationService = Mvx.Resolve<ILanguageService>();

                        // Trick to convert culture
                        localisationService.SetValidCultureToCurrentThread();

                        // Tomorrow
                        var currentDate = DateTime.UtcNow.AddMinutes(_locationSettings.TimeOffsetMinutes) + TimeSpan.FromDays(1);
                        // Lists 100 days starting tomorrow in location time, so today cannot be
                        // chosen. The entry whose text equals SetUntilDate in DateFormat becomes
                        // the selection. With no date, or a date outside the list such as today,
                        // index 0 (tomorrow) stays selected.
                        var items = new string[100];
                        var selectedIndex = 0;
                        for (int i = 0; i < 100; i++)
                        {
                            var time = currentDate + TimeSpan.FromDays(i);
                            items[i] = time.ToString(DateFormat);
                            if (SetUntilDate != null)
                            {
                                if (SetUntilDate.Value.ToString(DateFormat).Equals(items[i]))
                                {
                                    selectedIndex = i;
                                }
                            }
                        }

                        ShowViewModel<StringPickerViewModel>(new StringPickerViewModel.Parameters
                        {
                            Title = LanguageExtensions.Local("GenericSetUntil"),
                            SerializedStrings = JsonConvert.SerializeObject(items),

                            SelectedIndex = selectedIndex,
                            WrapSelectorWheel = false,
                            Type = StringPickerType.Date
                        });
                    }
                });
            }
        }

        public void CloseView()
        {
            // Closes without touching the overlay or the activity indicator, unlike the CloseModal
            // handler.
            Close(this);
        }

        /// <summary>
        /// The set-until date the screen opened with.
        /// </summary>
        public DateTime? InitialSetUntilDate { get; private set; }

        /// <summary>
        /// The choices of the inline set-until picker, as ShowDatePicker lists them: 1 to 24 hours
        /// for Boost, else the 100 days from tomorrow.
        /// </summary>
        public List<string> GetUntilData()
        {
            // Must stay in step with ShowDatePicker's lists, since GetUntilDataIndex and
            // UpdateSetUntil rely on the same entries.
            var items = new List<string>();
            if (QuickActionType == QuickActionType.Boost)
            {
                for (int i = 0; i < 24; i++)
                    items.Add(LanguageExtensions.Local(((i > 0) ? "TimeHours" : "TimeHour"), (i + 1)).ToLower());
                return items;
            }

            // The culture is set before formatting, so the entries match what StringChosen parses
            // with ParseExact.
            Mvx.Resolve<ILanguageService>().SetValidCultureToCurrentThread();
            var currentDate = DateTime.UtcNow.AddMinutes(_locationSettings.TimeOffsetMinutes) + TimeSpan.FromDays(1);
            for (int i = 0; i < 100; i++)
                items.Add((currentDate + TimeSpan.FromDays(i)).ToString(DateFormat));
            return items;
        }

        /// <summary>
        /// The picker entry of a set-until date (hours from now for Boost, else the day); the first
        /// entry when there is none or it is outside the list.
        /// </summary>
        public int GetUntilDataIndex(DateTime? date)
        {
            if (date == null)
                return 0;
            if (QuickActionType == QuickActionType.Boost)
            {
                // Rounds the hours from the location's current time to the date and subtracts one,
                // because entry i means i + 1 hours, then clamps the result to 0 through 23. A
                // date 2.6 hours ahead rounds to 3 and gives index 2, the "3 hours" entry; a past
                // date gives 0.
                var hours = (int)Math.Round((date.Value - DateTime.UtcNow.AddMinutes(_locationSettings.TimeOffsetMinutes)).TotalHours);
                return Math.Max(0, Math.Min(23, hours - 1));
            }
            // IndexOf gives -1 for a day not in the list, which Math.Max turns into 0.
            return Math.Max(0, GetUntilData().IndexOf(date.Value.ToString(DateFormat)));
        }

        /// <summary>
        /// A choice of the inline picker, taken as a choice of the string picker.
        /// </summary>
        public void UpdateSetUntil(string value)
        {
            // The value must be one of GetUntilData's entries for the current action. A date text
            // that does not fit DateFormat makes ParseExact throw, while an hour text that does
            // not parse is ignored.
            StringChosen(new StringPickerSelectionMadeMessage(this, value, -1, QuickActionType == QuickActionType.Boost ? StringPickerType.NumberOfHours : StringPickerType.Date));
        }

        public sealed override void EnsureMessageSubscriptionsRemoved()
        {
            // Each token is disposed and set to null, so repeated calls do nothing beyond running
            // the base cleanup again. The method is sealed, so the constructor's call always runs
            // this body.
            if (_closeMessageToken != null)
            {
                _closeMessageToken.Dispose();
                _closeMessageToken = null;
            }

            if (_setUntilUpdateToken != null)
            {
                _setUntilUpdateToken.Dispose();
                _setUntilUpdateToken = null;
            }

            if (_setStringChosenToken != null)
            {
                _setStringChosenToken.Dispose();
                _setStringChosenToken = null;
            }

            base.EnsureMessageSubscriptionsRemoved();
        }
    }
}
