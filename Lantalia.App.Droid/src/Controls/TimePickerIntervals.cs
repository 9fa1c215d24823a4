/*
 * A TimePicker whose minute spinner offers only multiples of a minute interval, read from a styled
 * attribute with 5 as the default. The spinner's own value holds a step index, so the Minute
 * override converts between index and minutes, and setting MinuteInterval rebuilds the spinner's
 * range and labels and then re-applies the previous minute. When the platform minute spinner
 * cannot be found, the interval falls back to 1.
 */
using System;using Android.Content;
using Android.Content.Res;
using Android.Runtime;
using Android.Text.Format;
using Android.Util;
using Android.Views;
using Android.Widget;

using Enum = System.Enum;
using MvvmCross.Platform;
using Honeywell.AppAnalyticsService;
using System.Collections.Generic;
using System.Linq;

namespace Lantalia.App.Droid.Controls
{
    [Register("lantalia.app.droid.controls.TimePickerIntervals")]
	public class TimePickerIntervals : TimePicker
	{
		private static readonly int _defaultMinuteInterval = 5;

		private int _minuteInterval;

		/// <summary>
		/// Setup is skipped in layout edit mode, which leaves the plain picker.
		/// </summary>
		public TimePickerIntervals (Context context) : base (context)
		{   
            if(!IsInEditMode)
				Initialise (context, null, 0);
		}

		public TimePickerIntervals (Context context, IAttributeSet attrs) : base (context, attrs)
		{
            if (!IsInEditMode)
				Initialise (context, attrs, 0);
		}

		public TimePickerIntervals (Context context, IAttributeSet attrs, int defStyle) : base (context, attrs, defStyle)
		{
            if (!IsInEditMode)
				Initialise (context, attrs, defStyle);
		}

		private void Initialise(Context context, IAttributeSet attrs, int defStyle)
		{
			TypedArray a = context.Theme.ObtainStyledAttributes (attrs, Resource.Styleable.TimePickerIntervals, defStyle, 0);

			// Index 0 of the styleable array; setting MinuteInterval here also rebuilds the
			// spinner.
			MinuteInterval = a.GetInteger (0, _defaultMinuteInterval);
			a.Recycle ();

			// Follows the device's 12- or 24-hour setting.
			SetIs24HourView(new Java.Lang.Boolean(DateFormat.Is24HourFormat(Context)));

			// Blocks focus for the child spinners, so their text fields cannot be focused for
			// typing.
			DescendantFocusability = DescendantFocusability.BlockDescendants;
		}

		private NumberPicker GetInternalMinutePicker()
		{
			try
			{
				// The platform minute spinner is looked up by its internal "android" id; if it is
				// not found, null is returned and the picker keeps steps of one minute.
				var minuteNumberPicker = FindViewById<NumberPicker>(Resources.GetIdentifier("minute", "id", "android"));
				return minuteNumberPicker;
			}
			catch (Exception ex)
			{
				// Failures are reported to the analytics service and null is returned, so the
				// caller falls back to one-minute steps.
				Mvx.Resolve <IAppAnalyticsService>().TrackException(ex);
			}
			return null;
		}

		private int maxMinuteIndex()
		{
			// The last step index is 60 / interval − 1, e.g. 11 for 5 and 3 for 15.
			return (60 / _minuteInterval) - 1;
		}

		public override int Minute
		{
			get
			{
				// base.Minute is the step index; e.g. index 3 at interval 15 reads as 45.
				return base.Minute * _minuteInterval;
			}

			set
			{
				// The interval is 0 only before MinuteInterval is first set, and the division
				// below would fail with it.
				if (_minuteInterval == 0)
					return;

				int actualMinute = value;
				// Rounds up to the next step and rolls into the next hour past the last one. With
				// interval 15: 20 gives index 1 with remainder 5, so index 2 (30); 50 gives index
				// 3, the last, so index 0 and Hour + 1.
				int leftoverMinutes = actualMinute / _minuteInterval;
				if (actualMinute % _minuteInterval > 0)
				{
					if(leftoverMinutes == maxMinuteIndex())
					{
						leftoverMinutes = 0;
						Hour = Hour + 1;
					}
					else
					{
						leftoverMinutes++;
					}
				}
				base.Minute = leftoverMinutes;
			}
		}

		public int MinuteInterval
		{
			get
			{
				return _minuteInterval;
			}
			set
			{
				var minuteSpinner = GetInternalMinutePicker();
                if (minuteSpinner != null)
                {
                    // Read with the old interval so the same time can be re-applied after the
                    // range changes.
                    var minute = Minute;
                    _minuteInterval = value;
                    // The labels are cleared before MaxValue changes so the old labels never sit
                    // against the new range.
                    minuteSpinner.SetDisplayedValues(null);
                    minuteSpinner.MaxValue = (60 / _minuteInterval) - 1;
                    var displayedValues = new List<string>();
                    // Two-digit minute labels, e.g. 00, 05 … 55 for an interval of 5.
                    for (var i = 0; i < 60; i += _minuteInterval)
                        displayedValues.Add(i.ToString("00"));
                    minuteSpinner.SetDisplayedValues(displayedValues.ToArray());
                    if (!Minute.Equals(minute))
                        Minute = minute;
                }
                else
                {
                    // Without the spinner, one-minute steps are used whatever value was requested.
                    _minuteInterval = 1;
                }
            }
		}
	}
}
