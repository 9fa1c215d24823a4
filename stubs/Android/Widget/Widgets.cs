// Stands in for the Android.Widget views of Mono.Android: nothing is drawn; text, images,
// checked states, values, children and click/change handlers are kept, so a tap or an input can
// be performed on them.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public enum ToastLength
    {
        Short = 0,
        Long = 1
    }

    public enum Orientation
    {
        Horizontal = 0,
        Vertical = 1
    }

    public enum LayoutRules
    {
        LeftOf = 0,
        RightOf = 1,
        Above = 2,
        Below = 3,
        AlignParentLeft = 9,
        AlignParentTop = 10,
        AlignParentRight = 11,
        AlignParentBottom = 12,
        CenterInParent = 13,
        CenterHorizontal = 14,
        CenterVertical = 15
    }

    public class TextView : View
    {
        public class EditorActionEventArgs : EventArgs
        {
            public EditorActionEventArgs(bool handled, Android.Views.InputMethods.ImeAction actionId, KeyEvent e)
            {
                Handled = handled;
                ActionId = actionId;
                Event = e;
            }

            public bool Handled { get; set; }
            public Android.Views.InputMethods.ImeAction ActionId { get; }
            public KeyEvent Event { get; }
        }

        string text = string.Empty;
        IInputFilter[] filters = new IInputFilter[0];

        public TextView(Context context) : base(context)
        {
        }

        public TextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public TextView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected TextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>The text shown; the input filters apply to text that is set, as on Android.</summary>
        public virtual string Text
        {
            get => text;
            set
            {
                var old = text;
                var result = value ?? string.Empty;
                foreach (var filter in filters)
                {
                    var filtered = filter.FilterFormatted(new Java.Lang.String(result), 0, result.Length, new SpannedString(old), 0, old.Length);
                    if (filtered != null)
                        result = filtered.ToString();
                }
                text = result;
                // Listeners run only when the text differs here; Android's setText notifies its
                // text watchers even when the same text is set again.
                if (old != text)
                {
                    TextChanged?.Invoke(this, new TextChangedEventArgs(text, 0, old.Length, text.Length));
                    AfterTextChanged?.Invoke(this, new AfterTextChangedEventArgs(new Editable(text)));
                }
            }
        }

        public string Hint { get; set; }

        public float TextSize { get; set; }

        public Color CurrentTextColor { get; private set; }

        public Typeface Typeface { get; private set; }

        public GravityFlags Gravity { get; set; }

        public PaintFlags PaintFlags { get; set; }

        public int Lines { get; private set; }

        public Layout Layout => new Layout(text, TextSize);

        /// <summary>No compound drawables here, so these are the plain paddings.</summary>
        public int CompoundPaddingLeft => PaddingLeft;

        public int CompoundPaddingRight => PaddingRight;

        public event EventHandler<TextChangedEventArgs> TextChanged;
        public event EventHandler<AfterTextChangedEventArgs> AfterTextChanged;
        public event EventHandler<EditorActionEventArgs> EditorAction;

        public void SetText(string value, BufferType type) => Text = value;

        public int Length() => text.Length;

        /// <summary>
        /// Android's setWidth fixes the view's minimum and maximum width; this stub replaces the
        /// layout parameters instead.
        /// </summary>
        public void SetWidth(int pixels) => LayoutParameters = new ViewGroup.LayoutParams(pixels, LayoutParameters?.Height ?? ViewGroup.LayoutParams.WrapContent);

        public void SetTextColor(Color color) => CurrentTextColor = color;

        /// <summary>
        /// The unit is ignored, so the size is stored as given; Android converts it to pixels, so
        /// TextSize reads back in px.
        /// </summary>
        public void SetTextSize(ComplexUnitType unit, float size) => TextSize = size;

        /// <summary>
        /// The style argument is ignored here; Android applies it, faking bold or italic when the
        /// typeface lacks that style.
        /// </summary>
        public void SetTypeface(Typeface tf, TypefaceStyle style) => Typeface = tf;

        public void SetTypeface(Typeface tf) => Typeface = tf;

        public void SetLines(int lines) => Lines = lines;

        public void SetSingleLine(bool singleLine) => Lines = singleLine ? 1 : 0;

        public void SetFilters(IInputFilter[] filters) => this.filters = filters ?? new IInputFilter[0];

        public IInputFilter[] GetFilters() => filters;

        /// <summary>
        /// Does nothing in this stub; Android shows or hides the text cursor.
        /// </summary>
        public void SetCursorVisible(bool visible)
        {
        }

        /// <summary>The keyboard's action key (Done, Go...) pressed in this field.</summary>
        public bool OnEditorAction(Android.Views.InputMethods.ImeAction actionCode)
        {
            // With no handler nothing else happens here; Android's default moves focus for Next
            // and hides the keyboard for Done.
            var args = new EditorActionEventArgs(false, actionCode, null);
            EditorAction?.Invoke(this, args);
            return args.Handled;
        }
    }

    public sealed class BufferType : Java.Lang.Object
    {
        BufferType()
        {
        }

        public static BufferType Normal { get; } = new BufferType();
        public static BufferType Spannable { get; } = new BufferType();
        public static BufferType Editable { get; } = new BufferType();
    }

    public class EditText : TextView
    {
        public EditText(Context context) : base(context)
        {
        }

        public EditText(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public int SelectionStart { get; private set; }

        /// <summary>
        /// There is no bounds check; Android throws if the index lies outside the text.
        /// </summary>
        public void SetSelection(int index) => SelectionStart = index;
    }

    public class Button : TextView
    {
        public Button(Context context) : base(context)
        {
        }

        public Button(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public abstract class CompoundButton : Button
    {
        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(bool isChecked) => IsChecked = isChecked;

            public bool IsChecked { get; }
        }

        bool isChecked;

        protected CompoundButton(Context context) : base(context)
        {
        }

        protected CompoundButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public bool Checked
        {
            get => isChecked;
            set
            {
                if (isChecked == value)
                    return;
                isChecked = value;
                CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value));
            }
        }

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        public void Toggle() => Checked = !Checked;

        /// <summary>A tap toggles the button, then the click handlers run.</summary>
        public override bool PerformClick()
        {
            Toggle();
            return base.PerformClick();
        }
    }

    public class CheckBox : CompoundButton
    {
        public CheckBox(Context context) : base(context)
        {
        }

        public CheckBox(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class Switch : CompoundButton
    {
        public Switch(Context context) : base(context)
        {
        }

        public Switch(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class ImageView : View
    {
        public enum ScaleType
        {
            Matrix,
            FitXy,
            FitStart,
            FitCenter,
            FitEnd,
            Center,
            CenterCrop,
            CenterInside
        }

        public ImageView(Context context) : base(context)
        {
        }

        public ImageView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ImageView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected ImageView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>The drawable resource id last set (0 when a drawable or bitmap was set).</summary>
        public int ImageResource { get; private set; }

        public Drawable Drawable { get; private set; }

        public ScaleType ImageScaleType { get; private set; }

        public void SetImageResource(int resId)
        {
            ImageResource = resId;
            Drawable = resId == 0 ? null : new ResourceDrawable(resId);
        }

        public void SetImageDrawable(Drawable drawable)
        {
            ImageResource = (drawable as ResourceDrawable)?.ResourceId ?? 0;
            Drawable = drawable;
        }

        public void SetImageBitmap(Bitmap bm) => SetImageDrawable(bm == null ? null : new BitmapDrawable(null, bm));

        public void SetScaleType(ScaleType scaleType) => ImageScaleType = scaleType;
    }

    public class ImageButton : ImageView
    {
        public ImageButton(Context context) : base(context)
        {
        }

        public ImageButton(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }
    }

    public class ProgressBar : View
    {
        public ProgressBar(Context context) : base(context)
        {
        }

        public ProgressBar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public ProgressBar(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
        }

        protected ProgressBar(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Stored unclamped in this stub; Android's ProgressBar keeps progress within its range.
        /// </summary>
        public virtual int Progress { get; set; }

        /// <summary>
        /// Setting Max here does not pull an existing progress down to it, as Android does.
        /// </summary>
        public int Max { get; set; } = 100;
    }

    public class SeekBar : ProgressBar
    {
        public class ProgressChangedEventArgs : EventArgs
        {
            public ProgressChangedEventArgs(SeekBar seekBar, int progress, bool fromUser)
            {
                SeekBar = seekBar;
                Progress = progress;
                FromUser = fromUser;
            }

            public SeekBar SeekBar { get; }
            public int Progress { get; }
            public bool FromUser { get; }
        }

        int progress;

        public SeekBar(Context context) : base(context)
        {
        }

        public SeekBar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public override int Progress
        {
            get => progress;
            set
            {
                value = Math.Max(0, Math.Min(Max, value));
                if (progress == value)
                    return;
                progress = value;
                ProgressChanged?.Invoke(this, new ProgressChangedEventArgs(this, value, false));
            }
        }

        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;
    }

    public class Toast : Java.Lang.Object
    {
        Toast(string text, ToastLength duration)
        {
            Text = text;
            Duration = duration;
        }

        public string Text { get; }

        public ToastLength Duration { get; }

        /// <summary>The toasts shown, latest last.</summary>
        public static List<Toast> Shown { get; } = new List<Toast>();

        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast(text, duration);

        /// <summary>
        /// The id's number becomes the text here; Android shows the string resource with that id.
        /// </summary>
        public static Toast MakeText(Context context, int resId, ToastLength duration) => new Toast(resId.ToString(), duration);

        /// <summary>
        /// Records the toast in Shown rather than displaying it on screen as Android does.
        /// </summary>
        public void Show()
        {
            lock (Shown)
                Shown.Add(this);
        }
    }
}
