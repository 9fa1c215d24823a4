/*
 * Provides the shared dialog shell for setting a temperature or switch-point time. Subclasses
 * inflate CurrentView and then call OnCreateDialog here, which wraps that view in a full-screen
 * dialog, applies fonts and wires the until-time picker and the permanent option. The chosen time
 * is written as an HH:mm string into whichever supported view model is the DataContext, and
 * ShowSaveButton reveals the save button once that model has enough to save. Save progress arrives
 * as SetTemperatureMessage on the main thread: the fragment shows a spinner while processing and
 * closes the modal on success or no change. OnDestroy ends the subscription and closes any
 * spinner.
 */
using System;
using System.Globalization;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Text.Format;
using Android.Views;
using Android.Widget;
using Lantalia.App.Core;
using Lantalia.App.Core.Messages;
using Lantalia.App.Core.Models;
using Lantalia.App.Core.Services;
using Lantalia.App.Core.ViewModels;
using Lantalia.App.Core.ViewModels.Schedule;
using Lantalia.App.Droid.Services;
using Lantalia.App.Droid.Presenters;
using Lantalia.DataServices.Facades.Models.Enums;
using MvvmCross.Platform;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Core.ViewModels;
using Jallavik.Localisation;

namespace Lantalia.App.Droid.Views
{
    using MvvmCross.Platform.Platform;

    using Jallavik.MvvmCross.Plugins.AppVersion;

    using Convert = System.Convert;

    using Math = System.Math;

    public class SetSystemDialogFragmentBase : MvvmCross.Droid.Support.V4.MvxDialogFragment
    {
        #region Fields

        /// <summary>
        /// Context used to build the dialog, the progress spinner and the time picker; it is
        /// supplied by the caller rather than taken from the fragment.
        /// </summary>
        protected readonly Context CurrentContext;
        /// <summary>
        /// Spinner shown while a save is processing. It is null when none is showing, and that null
        /// check is what stops OnSaveStateChange from opening a second one.
        /// </summary>
        protected ProgressDialog _progressDialog;
        /// <summary>
        /// Source of the time offset and heating system type that decide the picker's starting time
        /// and minute step.
        /// </summary>
        private readonly ILocationSettings _locationSettings;

        /// <summary>
        /// Held so OnDestroy can dispose it and end the save-progress subscription made in the
        /// constructor.
        /// </summary>
        private MvxSubscriptionToken _saveProgressToken;

        /// <summary>
        /// Content view; a subclass must assign it before calling OnCreateDialog here, which adds
        /// it to the dialog and looks up its buttons and labels.
        /// </summary>
        protected View CurrentView;
        protected TimePickerDialogIntervals TimePickerDialog;
        /// <summary>
        /// True from opening the time picker until SetTimeCallback handles a choice. It stops a
        /// second tap from opening another picker, and the callback ignores calls that arrive while
        /// it is false.
        /// </summary>
        private bool _isDateBeingSelected;
        #endregion

        #region Constructors and Destructors

        public SetSystemDialogFragmentBase(Context currentContext)
        {
            CurrentContext = currentContext;
            _locationSettings = Mvx.Resolve<ILocationSettings>();
            var mvxMessenger = Mvx.Resolve<IMvxMessenger>();
            // Subscribing at construction catches save states as soon as the fragment exists; the
            // handler filters out messages from other senders.
            _saveProgressToken =
                mvxMessenger.SubscribeOnMainThread<SetTemperatureMessage>(
                    OnSaveStateChange);
        }

        #endregion

        #region Public Methods and Operators

        public override Dialog OnCreateDialog(Bundle savedState)
        {
            var dialog = new Dialog(CurrentContext, Resource.Style.GrayDim);
            // -1 is MATCH_PARENT, so the content fills the dialog in both directions.
            dialog.AddContentView(CurrentView, new ViewGroup.LayoutParams(-1, -1));
            var fontService = Mvx.Resolve<IFontService>();
            fontService.SetFont(CurrentView.FindViewById<Button>(Resource.Id.setButton), fontService.SemiBoldFont);
            fontService.SetFont(CurrentView.FindViewById<Button>(Resource.Id.cancel), fontService.SemiBoldFont);
            fontService.SetFont(CurrentView.FindViewById<TextView>(Resource.Id.setTempPrompt), fontService.SemiBoldFont);
            fontService.SetFont(
                CurrentView.FindViewById<TextView>(Resource.Id.setUntilTimeTitle),
                fontService.SemiBoldFont);
            fontService.SetFont(CurrentView.FindViewById<TextView>(Resource.Id.setUntilTime), fontService.SemiBoldFont);

            var setUntilTimeFrame = CurrentView.FindViewById<RelativeLayout>(Resource.Id.setUntilTimeFrame);

            setUntilTimeFrame.Click += (sender, args) =>
            {
                if (_isDateBeingSelected)
                {
                    return;
                }
                _isDateBeingSelected = true;
                MvxTrace.Trace("Set temp frame clicked");
                var timePickerCurrentHour = 0;
                var timePickerCurrentMinute = 0;
                // The current UTC time, round-tripped through the "o" format and shifted by the
                // location's offset minutes, is the starting point for the picker.
                var now = new DateTime(DateTime.UtcNow.Ticks);
                var timezoneNow = DateTime.Parse(now.ToString("o")).AddMinutes(_locationSettings.TimeOffsetMinutes);
                var minutesOffset = 10;
                // Switch-point systems and unknown types step in 10-minute intervals; every other
                // type steps in 15.
                if (_locationSettings.HeatingSystemType == HeatingSystemType.RoomTemperatureSwitchPoints ||
                    _locationSettings.HeatingSystemType ==HeatingSystemType.HotWaterSwitchPoints || 
                    _locationSettings.HeatingSystemType ==  HeatingSystemType.Unknown)
                {
                    minutesOffset = 10;
                }
                else
                {
                    minutesOffset = 15;
                }
                 // Moves the time up to the next step, e.g. 14:07 with a 10-minute step becomes
                 // 14:10.
                 timezoneNow = GetSetUntilTimeRounded(timezoneNow,minutesOffset);
                // The localised select text means no until-time has been chosen yet; any other
                // value is a time previously stored on the view model.
                var setUntilTime = LanguageExtensions.Local("GenericSelectText");
                if (DataContext is SetTempBaseViewModel)
                {
                    setUntilTime = ((SetTempBaseViewModel)DataContext).SetUntilTime;
                }
                else if (DataContext is ScheduleAddEditSwitchPointViewModel)
                {
                    setUntilTime = ((ScheduleAddEditSwitchPointViewModel)DataContext).SetUntilTime;
                }
               
                if (setUntilTime != LanguageExtensions.Local("GenericSelectText"))
                {
                    // Only the hour and minute of the stored string (such as "14:30" from
                    // SetTimeCallback) are used; the date comes from the rounded current time.
                    var hour = DateTime.Parse(setUntilTime).Hour;
                    var minute = DateTime.Parse(setUntilTime).Minute;
                    var newTime = new DateTime(timezoneNow.Year, timezoneNow.Month, timezoneNow.Day, hour,minute , 0);
                    timePickerCurrentHour = newTime.Hour;
                    timePickerCurrentMinute = newTime.Minute;
                }
                else
                {
                    // With no time chosen yet, the picker opens at the rounded current time,
                    // falling back to midnight.
                    try
                    {
                        timePickerCurrentHour = timezoneNow.Hour;
                        timePickerCurrentMinute = timezoneNow.Minute;
                    }
                    catch (Exception)
                    {
                        timePickerCurrentHour = 0;
                        timePickerCurrentMinute = 0;
                    }
                }

                // The interval is static, so it is set before construction and is shared by every
                // picker of this type.
                TimePickerDialogIntervals.TimePickerInterval = minutesOffset;
                TimePickerDialog = new TimePickerDialogIntervals(
                    CurrentContext,
                    SetTimeCallback,
                    timePickerCurrentHour,
                    timePickerCurrentMinute,
                    true);
                // Title-cases the localised title using the current UI culture's casing rules.
                var culture = new CultureInfo(CultureInfo.CurrentUICulture.Name);
                var textInfo = culture.TextInfo;
                TimePickerDialog.SetTitle(textInfo.ToTitleCase(LanguageExtensions.Local("GenericSetUntil")));
                TimePickerDialog.Show();
            };
            var permanent = CurrentView.FindViewById(Resource.Id.setPermanent);
            // Choosing permanent can make the save button valid without any time, in the
            // SetTempBaseViewModel case.
            permanent.Click += (sender, e) =>
            {
                ShowSaveButton();
            };
            return dialog;
        }

        /// <summary>
        /// Reveals the save button once the DataContext has a chosen until-time. For
        /// SetTempBaseViewModel, being unprogrammable or set to hold permanently also counts. It
        /// never hides the button again, and any other DataContext type leaves it unchanged.
        /// </summary>
        protected void ShowSaveButton()
        {
            var showButton = false;
            if (DataContext is SetTempBaseViewModel)
            {
                var vm = DataContext as SetTempBaseViewModel;
                showButton = vm.SetUntilTime != LanguageExtensions.Local("GenericSelectText") ||
                             vm.IsUnprogrammable || vm.HoldTemperaturePermanently;
            }
            else if (DataContext is ScheduleAddEditSwitchPointViewModel)
            {
                var vm = DataContext as ScheduleAddEditSwitchPointViewModel;
                showButton = vm.SetUntilTime != LanguageExtensions.Local("GenericSelectText");
            }

            if (showButton)
            {
                CurrentView.FindViewById<Button>(Resource.Id.setButton).Visibility = ViewStates.Visible;
            }
        }

        /// <summary>
        /// Given a date-time and a minute increment, moves the time forward to a following increment of minutes
        /// </summary>
        /// <param name="dateTime">Date/Time to be adjusted to the 'next' minutes device</param>
        /// <param name="minutesOffSet">Increment of minutes - i.e. all resulting dates will be a break down of this increment</param>
        /// <returns></returns>
        protected DateTime GetSetUntilTimeRounded(DateTime dateTime, int minutesOffSet)
        {
            // The minute is rounded up to a multiple of the step, e.g. minute 52 with step 10
            // gives ceil(5.2)*10 = 60.
            int rounded = (int)System.Math.Ceiling((decimal)dateTime.Minute / minutesOffSet) * minutesOffSet;
            MvxTrace.Trace("add value: " + rounded);

            // A rounded value past the last step in the hour moves the time to the next hour's
            // :00, e.g. 14:52 with step 10 gives 15:00.
            if(rounded > 60 - minutesOffSet)
            {
                var subtractDifference = 60 - dateTime.Minute;
                dateTime = dateTime.AddMinutes(subtractDifference);
            }
            else if (dateTime.Minute == 30 || dateTime.Minute == 0)
            {
                // A time exactly on :00 or :30 advances one full step, e.g. 14:30 with step 15
                // gives 14:45 and 14:00 with step 10 gives 14:10.
                dateTime = dateTime.AddMinutes(minutesOffSet);
            }
            else
            {
                // Otherwise the time moves up to the rounded minute, e.g. 14:07 with step 10 adds
                // 3 to give 14:10. A minute already on a step, such as 14:20, stays as it is.
                var addDifference = rounded - dateTime.Minute;
                dateTime = dateTime.AddMinutes(addDifference);
            }

            return dateTime;
        }

        /// <summary>
        /// Removes the view model's message subscriptions, then the save-progress subscription,
        /// then any spinner. DataContext must be a BaseViewModel here or the cast throws.
        /// </summary>
        public override void OnDestroy()
        {
            ((BaseViewModel)DataContext).EnsureMessageSubscriptionsRemoved();
            base.OnDestroy();
            if (_saveProgressToken != null)
            {
                _saveProgressToken.Dispose();
                _saveProgressToken = null;
            }
            CloseProgressDialog();
        }

        /// <summary>
        /// Virtual so subclasses can release more on close. It runs from OnDestroy and from each
        /// final save state, and does nothing to the spinner when none is shown.
        /// </summary>
        public virtual void CloseProgressDialog()
        {
            if (_progressDialog != null)
            {
                _progressDialog.Dismiss();
                _progressDialog.Dispose();
                _progressDialog = null;
            }
            GC.Collect(0);
        }
        #endregion

        #region Methods

        protected void OnSaveStateChange(SetTemperatureMessage obj)
        {
            // The messenger delivers every SetTemperatureMessage to every subscriber, so only
            // messages sent by this fragment's own view model are handled.
            if (!ReferenceEquals(obj.Sender, ViewModel))
            {
                return;
            }

            switch (obj.RequestState)
            {
                case SetTemperatureMessage.SetTemperatureState.Processing:
                    // Repeated Processing messages reuse the existing spinner.
                    if (_progressDialog == null)
                    {
                        _progressDialog = ProgressDialog.Show(
                            CurrentContext,
                            string.Empty,
                            LanguageExtensions.Local("GenericProcessing"),
                            true);
                    }
                    break;
                case SetTemperatureMessage.SetTemperatureState.NoChangeSaved:
                case SetTemperatureMessage.SetTemperatureState.Success:
                    // Both a successful save and a save with nothing changed close the spinner and
                    // ask for the modal to close.
                    CloseProgressDialog();
                    Mvx.Resolve<IMvxMessenger>().Publish(new CloseModal(this, true));
                    break;
                case SetTemperatureMessage.SetTemperatureState.Failed:
                    // A failed save only closes the spinner, leaving the dialog open.
                    CloseProgressDialog();
                    break;
                default:
                    // Any state not listed above throws.
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Runs when the picker reports a time. It writes the time as zero-padded HH:mm (9 and 5
        /// give "09:05") to the DataContext's SetUntilTime, then re-evaluates the save button.
        /// </summary>
        private void SetTimeCallback(object sender, TimePickerDialog.TimeSetEventArgs timeSetEventArgs)
        {
            if(!_isDateBeingSelected)
            {
                return;
            }else
            {
               _isDateBeingSelected = false;
            }
            var timeSelected = String.Format("{0:00}:{1:00}", timeSetEventArgs.HourOfDay, timeSetEventArgs.Minute);

            if (DataContext is SetTempBaseViewModel)
            {
                ((SetTempBaseViewModel)DataContext).SetUntilTime = timeSelected;
            }
            else if (DataContext is ScheduleAddEditSwitchPointViewModel)
            {
                ((ScheduleAddEditSwitchPointViewModel)DataContext).SetUntilTime = timeSelected;
            }
            ShowSaveButton();
        }

        public override void OnPause()
        {
            base.OnPause();
            GC.Collect();
        }

        #endregion

        #region Static Fields
        /// <summary>
        /// Step between neighbouring temperature values, used by subclasses for their wheels.
        /// </summary>
        protected static readonly decimal TempIncrement = 0.5M;
        #endregion
    }
}
