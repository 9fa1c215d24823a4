/*
 * Wraps an interval time picker so MvvmCross can bind a TimeSpan Value to it. Value is read from
 * the picker's Hour and Minute, with seconds always 0. Writing Value pushes the hours and minutes
 * back into the picker. Every time change reported through OnTimeChanged raises ValueChanged, so
 * the binding can read the new Value.
 */
using System;
using Android.Content;
using Android.Util;
using Android.Widget;

namespace Lantalia.App.Droid.Controls
{
    [global::Android.Runtime.Register("lantalia.app.droid.controls.MvxTimePickerIntervals")]
    public class MvxTimePickerIntervals : TimePickerIntervals, TimePicker.IOnTimeChangedListener
    {
        /// <summary>
        /// Set on the first Value write, so the picker registers this object as its time-changed
        /// listener only once.
        /// </summary>
        private bool _initialized;

        public MvxTimePickerIntervals(Context context) : base(context)
        {
        }

        public MvxTimePickerIntervals(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public MvxTimePickerIntervals(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {
        }


        public TimeSpan Value
        {
            get => new TimeSpan(Hour, Minute, 0);
            set
            {
                if (!_initialized)
                {
                    SetOnTimeChangedListener(this);
                    _initialized = true;
                }

                // Only differing fields are written. TimeSpan.Hours is the hour component, so a
                // value of 1 day 2:30 sets Hour to 2, not 26.
                if (Hour != value.Hours)
                {
                    Hour = value.Hours;
                }

                if (Minute != value.Minutes)
                {
                    Minute = value.Minutes;
                }
            }
        }

        /// <summary>
        /// The picker's own hour and minute arguments are not passed on; listeners read Value
        /// instead. The event arguments are null.
        /// </summary>
        public void OnTimeChanged(TimePicker view, int hourOfDay, int minute) => ValueChanged?.Invoke(this, null);
        public event EventHandler ValueChanged;
    }
}
