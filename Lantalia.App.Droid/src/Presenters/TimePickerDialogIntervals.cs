/*
 * Time picker dialog whose minute wheel moves in fixed steps set by the static TimePickerInterval.
 * The picker itself works in step indexes: the starting minute is divided by the interval and each
 * chosen index is multiplied back into minutes. The minute wheel is found by walking the view tree
 * and is relabelled to show step values. Every stop of the dialog reports the last chosen hour and
 * minute through the callback, and the cancel button is hidden.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;

namespace Lantalia.App.Droid.Presenters
{
    public class TimePickerDialogIntervals : TimePickerDialog
    {
        /// <summary>
        /// Kept so OnStop can report the last chosen time through the same callback.
        /// </summary>
        private readonly EventHandler<TimeSetEventArgs> _callback;

        /// <summary>
        /// Start as the constructor's values and track later wheel changes, always in real minutes
        /// rather than step indexes.
        /// </summary>
        private int _chosenHour;
        private int _chosenMinute;

        public static int TimePickerInterval { get; set; }

        public TimePickerDialogIntervals(Context context, EventHandler<TimeSetEventArgs> callBack, int hourOfDay, int minute,
            bool is24HourView) : base(context, (sender, args) =>
        {
            // Converts the picker's step index back to minutes, e.g. index 3 with an interval of
            // 15 reports 45.
            callBack(sender, new TimeSetEventArgs(args.HourOfDay, (args.Minute) * TimePickerInterval));
        }, hourOfDay, minute/ TimePickerInterval, is24HourView)
        {
            _chosenHour = hourOfDay;
            _chosenMinute = minute;
            
            _callback = callBack;
        }

        protected TimePickerDialogIntervals(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override void SetView(View view)
        {
            SetupMinutePicker(view);

            base.SetView(view);
        }

        public override void OnTimeChanged(TimePicker view, int hourOfDay, int minute)
        {
            _chosenHour = hourOfDay;
            // The wheel reports a step index, so it is multiplied by the interval before it is
            // stored.
            _chosenMinute = minute * TimePickerInterval;
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            //cancel button is hidden in the dialog.
            GetButton((int)DialogButtonType.Negative).Visibility = ViewStates.Gone;
        }

        protected override void OnStop()
        {
            // Reports the chosen time whenever the dialog stops, whichever way it was closed.
            _callback(new Object(), new TimeSetEventArgs(_chosenHour, _chosenMinute));
            
            base.OnStop();
        }

        private void SetupMinutePicker(View view)
        {
            NumberPicker numberPicker = FindMinuteNumberPicker(view as ViewGroup);

            if (numberPicker != null)
            {
                // The time dialogue rendering had to be changed to render minutes as 00, 10, 20... 50
                string[] minutes;
                // An interval of 15 gives four labels; any other interval gets the six ten-minute
                // labels.
                if (TimePickerInterval == 15)
                {
                    minutes = new string[] { "00", "15", "30", "45" };
                }
                else
                {
                    minutes = new string[] { "00", "10", "20", "30", "40", "50" };
                }

                numberPicker.MinValue = 0;
                // The wheel range matches the label count, so the values are 0 to 3 or 0 to 5 and
                // act as step indexes.
                numberPicker.MaxValue = minutes.Length - 1;
                numberPicker.WrapSelectorWheel = true;
                numberPicker.SetDisplayedValues(minutes);

            }

        }

        /// <summary>
        /// Searches depth first and returns the first NumberPicker whose range ends at 59, or null
        /// when none is found.
        /// </summary>
        private NumberPicker FindMinuteNumberPicker(ViewGroup viewGroup)
        {
            for (int i = 0; i < viewGroup.ChildCount; i++)
            {
                View child = viewGroup.GetChildAt(i);
                var numberPicker = child as NumberPicker;

                if (numberPicker != null)
                {
                    //don't focus the minute numberpicker
                    numberPicker.DescendantFocusability = DescendantFocusability.BlockDescendants;

                    if (numberPicker.MaxValue == 59)
                    {
                        return numberPicker;
                    }
                }

                var childViewGroup = child as ViewGroup;

                if (childViewGroup != null)
                {
                    NumberPicker result = FindMinuteNumberPicker(childViewGroup);

                    if (result != null)
                    {
                        return result;
                    }
                }
            }

            return null;
        }
    }
}
