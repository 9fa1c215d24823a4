// Stands in for the Android.Widget layouts of Mono.Android (FrameLayout, LinearLayout,
// RelativeLayout, ScrollView) and the pickers (NumberPicker, TimePicker): they keep their
// children and values; a picker's value changes tell its listeners, as a user's turn would.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public class FrameLayout : ViewGroup
    {
        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height)
            {
            }

            public GravityFlags Gravity { get; set; }
        }

        public FrameLayout(Context context) : base(context)
        {
        }

        public FrameLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public FrameLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected FrameLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    public class LinearLayout : ViewGroup
    {
        public new class LayoutParams : MarginLayoutParams
        {
            public LayoutParams(int width, int height) : base(width, height)
            {
            }

            public LayoutParams(int width, int height, float weight) : base(width, height) => Weight = weight;

            public float Weight { get; set; }
            public GravityFlags Gravity { get; set; }
        }

        public LinearLayout(Context context) : base(context)
        {
        }

        public LinearLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public LinearLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected LinearLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public Orientation Orientation { get; set; }
    }

    public class RelativeLayout : ViewGroup
    {
        public new class LayoutParams : MarginLayoutParams
        {
            readonly int[] rules = new int[16];

            public LayoutParams(int width, int height) : base(width, height)
            {
            }

            public void AddRule(LayoutRules verb) => rules[(int)verb] = -1;

            public void AddRule(LayoutRules verb, int subject) => rules[(int)verb] = subject;

            public void RemoveRule(LayoutRules verb) => rules[(int)verb] = 0;

            public int[] GetRules() => rules;
        }

        public RelativeLayout(Context context) : base(context)
        {
        }

        public RelativeLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public RelativeLayout(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected RelativeLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    public class ScrollView : FrameLayout
    {
        public ScrollView(Context context) : base(context)
        {
        }

        public ScrollView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class NumberPicker : LinearLayout
    {
        public class ValueChangeEventArgs : EventArgs
        {
            public ValueChangeEventArgs(NumberPicker picker, int oldVal, int newVal)
            {
                Picker = picker;
                OldVal = oldVal;
                NewVal = newVal;
            }

            public NumberPicker Picker { get; }
            public int OldVal { get; }
            public int NewVal { get; }
        }

        int value;
        string[] displayedValues;

        public NumberPicker(Context context) : base(context)
        {
        }

        public NumberPicker(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>
        /// Changing MinValue or MaxValue here leaves Value as it is, so a picker at 0 that is given
        /// MinValue 1 still reads 0; Android pulls the value into the new range.
        /// </summary>
        public int MinValue { get; set; }

        public int MaxValue { get; set; }

        public bool WrapSelectorWheel { get; set; }

        /// <summary>The picked value, kept within MinValue..MaxValue; a change tells ValueChanged.</summary>
        public int Value
        {
            get => value;
            set
            {
                // This always clamps, even with WrapSelectorWheel on, where Android wraps an
                // out-of-range value to the other end; and Android fires its value-change listener
                // only for a user's turn, not for a value set in code.
                var clamped = Math.Max(MinValue, Math.Min(MaxValue, value));
                if (clamped == this.value)
                    return;
                var old = this.value;
                this.value = clamped;
                ValueChanged?.Invoke(this, new ValueChangeEventArgs(this, old, clamped));
            }
        }

        public event EventHandler<ValueChangeEventArgs> ValueChanged;

        /// <summary>
        /// There is no length check in this stub; Android throws if the array has fewer entries
        /// than MaxValue - MinValue + 1.
        /// </summary>
        public void SetDisplayedValues(string[] values) => displayedValues = values;

        public string[] GetDisplayedValues() => displayedValues;
    }

    public class TimePicker : FrameLayout
    {
        public interface IOnTimeChangedListener : IJavaObject
        {
            void OnTimeChanged(TimePicker view, int hourOfDay, int minute);
        }

        public class TimeChangedEventArgs : EventArgs
        {
            public TimeChangedEventArgs(TimePicker view, int hourOfDay, int minute)
            {
                View = view;
                HourOfDay = hourOfDay;
                Minute = minute;
            }

            public TimePicker View { get; }
            public int HourOfDay { get; }
            public int Minute { get; }
        }

        NumberPicker hourPicker, minutePicker;
        IOnTimeChangedListener listener;

        public TimePicker(Context context) : base(context) => AddPickers(context);

        public TimePicker(Context context, IAttributeSet attrs) : base(context, attrs) => AddPickers(context);

        public TimePicker(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) => AddPickers(context);

        protected TimePicker(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) => AddPickers(null);

        /// <summary>An hour and a minute wheel (the minute one has Android's id "minute"), as Android's picker holds.</summary>
        void AddPickers(Context context)
        {
            hourPicker = new NumberPicker(context) { MaxValue = 23, Id = Android.Content.Res.Resources.System.GetIdentifier("hour", "id", "android") };
            minutePicker = new NumberPicker(context) { MaxValue = 59, Id = Android.Content.Res.Resources.System.GetIdentifier("minute", "id", "android") };
            hourPicker.ValueChanged += (s, e) => OnChanged();
            minutePicker.ValueChanged += (s, e) => OnChanged();
            AddView(hourPicker);
            AddView(minutePicker);
        }

        public bool Is24HourView { get; private set; }

        public virtual int Hour
        {
            get => hourPicker.Value;
            set => hourPicker.Value = ((value % 24) + 24) % 24;
        }

        /// <summary>The minute wheel's value.</summary>
        public virtual int Minute
        {
            get => minutePicker.Value;
            set => minutePicker.Value = value;
        }

        public event EventHandler<TimeChangedEventArgs> TimeChanged;

        public void SetIs24HourView(Java.Lang.Boolean is24HourView) => Is24HourView = (bool)is24HourView;

        public void SetOnTimeChangedListener(IOnTimeChangedListener onTimeChangedListener) => listener = onTimeChangedListener;

        void OnChanged()
        {
            listener?.OnTimeChanged(this, Hour, Minute);
            TimeChanged?.Invoke(this, new TimeChangedEventArgs(this, Hour, Minute));
        }
    }
}
