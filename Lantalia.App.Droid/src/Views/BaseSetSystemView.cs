/*
 * Serves as a base activity for screens that pick when a temperature setting ends. It wires a
 * TimePickerIntervals control to the view model and passes lifecycle state on to it. SetTimePicker
 * resolves the location settings and picks a 10- or 15-minute step from the heating system type.
 * It then seeds the picker from the view model's saved SetUntilTime, or from the location's
 * current time pushed to a later step by GetSetUntilTimeRounded. Picker changes go back as an
 * hh:mm string to whichever of the two supported view model types is attached.
 */
using System;
using Android.OS;
using Android.Widget;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Platform;
using Lantalia.App.Core;
using Lantalia.App.Core.Helpers;
using Lantalia.App.Core.Services;
using Lantalia.App.Core.ViewModels;
using Lantalia.App.Core.ViewModels.Schedule;
using Lantalia.App.Droid.Controls;
using Lantalia.App.Droid.Services;
using Lantalia.DataServices.Facades.Models.Enums;

namespace Lantalia.App.Droid.Views
{
    public class BaseSetSystemView : MvxFragmentActivity
    {
        /// <summary>
        /// Resolved inside SetTimePicker rather than at construction, so it stays null until that
        /// method has run.
        /// </summary>
        private ILocationSettings _locationSettings;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
        }

        /// <summary>
        /// Needs the content view set first, since the picker is found by id; if the layout has no
        /// timePickerUntilTime view, nothing but the settings lookup happens.
        /// </summary>
        protected void SetTimePicker()
        {
            _locationSettings = Mvx.Resolve<ILocationSettings>();
            var timePicker = FindViewById<TimePickerIntervals>(Resource.Id.timePickerUntilTime);
            if (timePicker != null)
            {
                timePicker.SetIs24HourView(new Java.Lang.Boolean(true));
                // The three listed system types get a 10-minute step; every other type gets 15.
                int minInterval = (_locationSettings.HeatingSystemType == HeatingSystemType.CM91
                                   || _locationSettings.HeatingSystemType == HeatingSystemType.CM921
                                   || _locationSettings.HeatingSystemType == HeatingSystemType.LCC)
                                      ? 10
                                      : 15;

                string savedSetUntilTime = string.Empty;
                // Only these two view model types carry a saved time; with any other type it stays
                // empty and the picker starts from the rounded current time.
                if (ViewModel is SetTempBaseViewModel)
                {
                    savedSetUntilTime = ((SetTempBaseViewModel)ViewModel).SetUntilTime;
                }
                else if (ViewModel is ScheduleAddEditSwitchPointViewModel)
                {
                    savedSetUntilTime = ((ScheduleAddEditSwitchPointViewModel)ViewModel).SetUntilTime;
                }

                // The ticks constructor and the round trip through the "o" format keep the UTC
                // clock value with an unspecified Kind, so adding the location offset gives a
                // plain local wall-clock time. Example: UTC 09:52 with an offset of 60 gives
                // 10:52, which a 15 step moves to 11:00.
                DateTime dateTimeNow = DateTime.UtcNow;
                dateTimeNow = new DateTime(dateTimeNow.Ticks);
                dateTimeNow = DateTime.Parse(dateTimeNow.ToString("o"));
                DateTime dateTimeNowRounded = dateTimeNow.AddMinutes(_locationSettings.TimeOffsetMinutes);
                dateTimeNowRounded = GetSetUntilTimeRounded(dateTimeNowRounded, minInterval);

                int hour;
                int min;
                // A saved value equal to the localized generic select text is a placeholder, not a
                // time, so it is handled like an empty one.
                if (!string.IsNullOrEmpty(savedSetUntilTime) && savedSetUntilTime != Core.Resources.LocalStrings.LocalStrings.GenericSelectText)
                {
                    var selectedTime = DateTime.Parse(savedSetUntilTime);
                    // Only the hour and minute of the saved time are used, and the saved minute
                    // goes to the picker as is, without snapping to the step.
                    var selectedDate = new DateTime(dateTimeNowRounded.Year, dateTimeNowRounded.Month, dateTimeNowRounded.Day, selectedTime.Hour, selectedTime.Minute, 0);
                    hour = selectedDate.Hour;
                    min = selectedDate.Minute;
                }
                else
                {
                    try
                    {
                        hour = dateTimeNowRounded.Hour;
                        min = dateTimeNowRounded.Minute;
                    }
                    catch (Exception ex)
                    {
                        // On failure the exception is reported to analytics and the picker starts
                        // at 00:00.
                        Mvx.Resolve<Honeywell.AppAnalyticsService.IAppAnalyticsService>().TrackException(ex);

                        min = hour = 0;
                    }
                }

                timePicker.MinuteInterval = minInterval;
                timePicker.Hour = hour;
                timePicker.Minute = min;

                // The hour comes from the event and the minute from the picker, so 7 and 5 become
                // "07:05"; the attached view model is the only place the chosen time is kept.
                timePicker.TimeChanged += (sender, e) =>
                {
                    TimeSpan setUntilTime = new TimeSpan(e.HourOfDay, timePicker.Minute, 0);
                    var savedSetUntilTime = setUntilTime.ToString(@"hh\:mm");
                    if (ViewModel is SetTempBaseViewModel)
                    {
                        ((SetTempBaseViewModel)ViewModel).SetUntilTime = savedSetUntilTime;
                    }
                    else if (ViewModel is ScheduleAddEditSwitchPointViewModel)
                    {
                        ((ScheduleAddEditSwitchPointViewModel)ViewModel).SetUntilTime = savedSetUntilTime;
                    }
                };
            }
        }

        /// <summary>
        /// Moves the time to a later step boundary. Example with a 15 step: 10:07 rounds to 15, so
        /// it becomes 10:15. 10:47 rounds to 60, which is above 45, so it becomes 11:00. At 10:00
        /// or 10:30 exactly, a full step is added, giving 10:15 or 10:45. A minute that rounds to
        /// 30 from below, such as 10:20, becomes 10:30.
        /// </summary>
        protected DateTime GetSetUntilTimeRounded(DateTime dateTime, int minutesOffSet)
        {
            // The minute rounded up to a multiple of the step. Example with a 10 step: 10:43 gives
            // ceil(4.3) = 5, so 50, and the time moves 7 minutes to 10:50.
            int roundMinutesBase = (int)Math.Ceiling((decimal)dateTime.Minute / minutesOffSet) * minutesOffSet;

            LoggerHelper.Trace("add value: " + roundMinutesBase);

            // With a 10 step the limit is 50, so 10:55 moves to 11:00, and at 23:55 the day rolls
            // over too. A minute already on a step other than 0 or 30, such as 10:50, reaches the
            // last branch with a difference of 0 and stays put.
            if (roundMinutesBase > 60 - minutesOffSet)
            {
                int diff = 60 - dateTime.Minute;
                dateTime = dateTime.AddMinutes(diff);
            }
            else if (dateTime.Minute == 30 || dateTime.Minute == 0)
            {
                dateTime = dateTime.AddMinutes(minutesOffSet);
            }
            else
            {
                int diff = roundMinutesBase - dateTime.Minute;
                dateTime = dateTime.AddMinutes(diff);
            }

            return dateTime;
        }

        /// <summary>
        /// Subscriptions are removed before the base teardown; the cast requires the attached view
        /// model to derive from BaseViewModel.
        /// </summary>
        protected override void OnDestroy()
        {
            ((BaseViewModel)ViewModel).EnsureMessageSubscriptionsRemoved();
            base.OnDestroy();
            GC.Collect(0);
        }

        protected override void OnResume()
        {
            base.OnResume();
            ((BaseViewModel)ViewModel).IsVisible = true;
        }

        /// <summary>
        /// IsVisible is cleared only after the base pause and a full collection; OnResume sets it
        /// again after the base resume.
        /// </summary>
        protected override void OnPause()
        {
            base.OnPause();
            GC.Collect();
            ((BaseViewModel)ViewModel).IsVisible = false;
        }
    }
}
