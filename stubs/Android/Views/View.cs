// Stands in for Android.Views.View of Mono.Android: nothing is drawn; a view keeps its values.
// Layouts are not inflated here, so a view (or a window) holds the child views found under
// their ids, made on first lookup as the type the caller asks for (or, when it names none, the
// type its layout file gives the id). Listeners and events are
// kept, so a click or a touch can be performed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views.Animations;

// The console host (host/) finds what is on the screen, as a finger does, through Descendants.
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("host")]

namespace Android.Views
{
    public enum ViewStates
    {
        Visible = 0,
        Invisible = 4,
        Gone = 8
    }

    public interface IViewParent : IJavaObject
    {
        IViewParent Parent { get; }
    }

    public class View : Java.Lang.Object
    {
        public interface IOnClickListener : IJavaObject
        {
            void OnClick(View v);
        }

        public interface IOnTouchListener : IJavaObject
        {
            bool OnTouch(View v, MotionEvent e);
        }

        public interface IOnKeyListener : IJavaObject
        {
            bool OnKey(View v, Keycode keyCode, KeyEvent e);
        }

        public class TouchEventArgs : EventArgs
        {
            public TouchEventArgs(bool handled, MotionEvent e)
            {
                Handled = handled;
                Event = e;
            }

            public bool Handled { get; set; }
            public MotionEvent Event { get; }
        }

        public class FocusChangeEventArgs : EventArgs
        {
            public FocusChangeEventArgs(bool hasFocus) => HasFocus = hasFocus;

            public bool HasFocus { get; }
        }

        public class KeyEventArgs : EventArgs
        {
            public KeyEventArgs(bool handled, Keycode keyCode, KeyEvent e)
            {
                Handled = handled;
                KeyCode = keyCode;
                Event = e;
            }

            public bool Handled { get; set; }
            public Keycode KeyCode { get; }
            public KeyEvent Event { get; }
        }

        public class LongClickEventArgs : EventArgs
        {
            public LongClickEventArgs(bool handled) => Handled = handled;

            public bool Handled { get; set; }
        }

        public class LayoutChangeEventArgs : EventArgs
        {
        }

        public static class MeasureSpec
        {
            public static MeasureSpecMode GetMode(int measureSpec) => (MeasureSpecMode)(measureSpec & unchecked((int)0xC0000000));

            public static int GetSize(int measureSpec) => measureSpec & 0x3FFFFFFF;

            public static int MakeMeasureSpec(int size, MeasureSpecMode mode) => (size & 0x3FFFFFFF) | (int)mode;
        }

        readonly ViewTree children = new ViewTree();
        IOnClickListener clickListener;
        IOnTouchListener touchListener;
        IOnKeyListener keyListener;
        ViewTreeObserver observer;

        public View(Context context)
        {
            Context = context;
        }

        public View(Context context, IAttributeSet attrs) : this(context)
        {
        }

        public View(Context context, IAttributeSet attrs, int defStyleAttr) : this(context)
        {
        }

        protected View(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public Context Context { get; }

        /// <summary>True only in a layout designer.</summary>
        public bool IsInEditMode => false;

        public virtual int Id { get; set; }

        public virtual ViewStates Visibility { get; set; }

        public Java.Lang.Object Tag { get; set; }

        public virtual bool Enabled { get; set; } = true;

        public bool Clickable { get; set; }

        public bool Selected { get; set; }

        public bool Activated { get; set; }

        public bool KeepScreenOn { get; set; }

        public bool DrawingCacheEnabled { get; set; }

        public bool HasFocus { get; private set; }

        public float Alpha { get; set; } = 1;

        public float Rotation { get; set; }

        public string ContentDescription { get; set; }

        public Drawable Background { get; set; }

        public ViewGroup.LayoutParams LayoutParameters { get; set; }

        public IViewParent Parent { get; internal set; }

        public Android.Content.Res.Resources Resources => Context?.Resources ?? Android.Content.Res.Resources.System;

        public int PaddingLeft { get; private set; }
        public int PaddingTop { get; private set; }
        public int PaddingRight { get; private set; }
        public int PaddingBottom { get; private set; }

        /// <summary>The drawing cache: a bitmap of the view's size (nothing is drawn in it).</summary>
        public Bitmap DrawingCache { get; private set; }

        public void BuildDrawingCache() => DrawingCache = Bitmap.CreateBitmap(Math.Max(1, Width), Math.Max(1, Height), Bitmap.Config.Argb8888);

        public void DestroyDrawingCache() => DrawingCache = null;

        /// <summary>No window here: nothing calls these two.</summary>
        protected virtual void OnAttachedToWindow()
        {
        }

        protected virtual void OnDetachedFromWindow()
        {
        }

        public View RootView => Parent is View parent ? parent.RootView : this;

        public ViewTreeObserver ViewTreeObserver => observer ??= new ViewTreeObserver();

        public IBinder WindowToken => null;

        public Android.Views.Animations.Animation Animation { get; private set; }

        public int Left { get; private set; }
        public int Top { get; private set; }
        public int Right { get; private set; }
        public int Bottom { get; private set; }
        public int Width => Right - Left;
        public int Height => Bottom - Top;
        public int MeasuredWidth { get; private set; }
        public int MeasuredHeight { get; private set; }
        public int ScrollY { get; private set; }

        float x, y;

        public float GetX() => x;
        public float GetY() => y;
        public void SetX(float value) => x = value;
        public void SetY(float value) => y = value;

        public event EventHandler Click;
        public event EventHandler<LongClickEventArgs> LongClick;
        public event EventHandler<TouchEventArgs> Touch;
        public event EventHandler<FocusChangeEventArgs> FocusChange;
        public event EventHandler<KeyEventArgs> KeyPress;
        public event EventHandler<LayoutChangeEventArgs> LayoutChange;

        public void SetOnClickListener(IOnClickListener l) => clickListener = l;

        public void SetOnTouchListener(IOnTouchListener l) => touchListener = l;

        public void SetOnKeyListener(IOnKeyListener l) => keyListener = l;

        /// <summary>A tap: the click listener and the Click handlers run.</summary>
        public virtual bool PerformClick()
        {
            // Both the listener set by SetOnClickListener and the Click handlers run here; in
            // Mono.Android the Click event is itself the view's one click listener, so setting
            // either replaces the other.
            clickListener?.OnClick(this);
            Click?.Invoke(this, EventArgs.Empty);
            return clickListener != null || Click != null;
        }

        public bool PerformLongClick()
        {
            var args = new LongClickEventArgs(true);
            LongClick?.Invoke(this, args);
            return LongClick != null && args.Handled;
        }

        /// <summary>A touch: the touch listener and Touch handlers, else the view's own OnTouchEvent.</summary>
        public virtual bool DispatchTouchEvent(MotionEvent e)
        {
            // Unlike Android, the touch listener is called even when the view is disabled.
            if (touchListener != null && touchListener.OnTouch(this, e))
                return true;
            if (Touch != null)
            {
                var args = new TouchEventArgs(true, e);
                Touch(this, args);
                if (args.Handled)
                    return true;
            }
            return OnTouchEvent(e);
        }

        /// <summary>
        /// A key that no listener or KeyPress handler takes is dropped here; Android would then
        /// pass it on to the view's OnKeyDown or OnKeyUp.
        /// </summary>
        public bool DispatchKeyEvent(KeyEvent e)
        {
            if (keyListener != null && keyListener.OnKey(this, e.KeyCode, e))
                return true;
            var args = new KeyEventArgs(true, e.KeyCode, e);
            KeyPress?.Invoke(this, args);
            return KeyPress != null && args.Handled;
        }

        public virtual bool OnTouchEvent(MotionEvent e) => false;

        /// <summary>
        /// Always true here; Android returns false and leaves focus alone for a view that is not
        /// focusable or not visible.
        /// </summary>
        public bool RequestFocus()
        {
            SetFocus(true);
            return true;
        }

        public void ClearFocus() => SetFocus(false);

        void SetFocus(bool focus)
        {
            if (HasFocus == focus)
                return;
            HasFocus = focus;
            FocusChange?.Invoke(this, new FocusChangeEventArgs(focus));
        }

        public void SetBackgroundResource(int resid) => Background = new ResourceDrawable(resid);

        public virtual void SetBackgroundColor(Color color) => Background = new ColorDrawable(color);

        public void SetPadding(int left, int top, int right, int bottom)
        {
            PaddingLeft = left;
            PaddingTop = top;
            PaddingRight = right;
            PaddingBottom = bottom;
        }

        public bool CallOnClick()
        {
            clickListener?.OnClick(this);
            return clickListener != null;
        }

        public bool RequestFocusFromTouch() => RequestFocus();

        public void PostInvalidateDelayed(long delayMilliseconds) => PostDelayed(Invalidate, delayMilliseconds);

        /// <summary>
        /// Only the vertical offset is kept and x is ignored, while Android scrolls both ways.
        /// </summary>
        public void ScrollTo(int x, int y) => ScrollY = y;

        /// <summary>
        /// Empty here, unlike Android, which schedules a redraw; RequestLayout below likewise
        /// schedules nothing.
        /// </summary>
        public void Invalidate()
        {
        }

        public void RequestLayout()
        {
        }

        /// <summary>
        /// The action runs at once on the calling thread, before Post returns; Android queues it to
        /// run later on the UI thread.
        /// </summary>
        public bool Post(Action action)
        {
            action();
            return true;
        }

        /// <summary>Runs the action once the delay has passed (there is no main loop here).</summary>
        public bool PostDelayed(Action action, long delayMillis)
        {
            // The action runs on a thread-pool thread, not on the UI thread as in Android.
            System.Threading.Tasks.Task.Delay(TimeSpan.FromMilliseconds(delayMillis)).ContinueWith(t => action());
            return true;
        }

        public void StartAnimation(Android.Views.Animations.Animation animation)
        {
            Animation = animation;
            animation?.Run();
        }

        public void ClearAnimation() => Animation = null;

        public ViewPropertyAnimator Animate() => new ViewPropertyAnimator(this);

        /// <summary>
        /// Gives the view's own bounds, not the rectangle clipped by its parents in root
        /// coordinates as Android does.
        /// </summary>
        public bool GetGlobalVisibleRect(Rect r)
        {
            r.Set(Left, Top, Right, Bottom);
            return Visibility == ViewStates.Visible;
        }

        public void Layout(int l, int t, int r, int b)
        {
            bool changed = l != Left || t != Top || r != Right || b != Bottom;
            Left = l;
            Top = t;
            Right = r;
            Bottom = b;
            OnLayout(changed, l, t, r, b);
            // The args carry no bounds here; in Mono.Android they hold the new and old left, top,
            // right and bottom.
            if (changed)
                LayoutChange?.Invoke(this, new LayoutChangeEventArgs());
        }

        public void Measure(int widthMeasureSpec, int heightMeasureSpec) => OnMeasure(widthMeasureSpec, heightMeasureSpec);

        /// <summary>
        /// Takes the spec's size in every mode; Android's default uses the view's suggested minimum
        /// size when the mode is Unspecified.
        /// </summary>
        protected virtual void OnMeasure(int widthMeasureSpec, int heightMeasureSpec)
            => SetMeasuredDimension(MeasureSpec.GetSize(widthMeasureSpec), MeasureSpec.GetSize(heightMeasureSpec));

        protected void SetMeasuredDimension(int measuredWidth, int measuredHeight)
        {
            MeasuredWidth = measuredWidth;
            MeasuredHeight = measuredHeight;
        }

        protected virtual void OnLayout(bool changed, int left, int top, int right, int bottom)
        {
        }

        protected virtual void OnDraw(Canvas canvas)
        {
        }

        protected virtual void DispatchDraw(Canvas canvas)
        {
        }

        /// <summary>Draws the view (nothing is drawn here): its own content, then its children.</summary>
        public virtual void Draw(Canvas canvas)
        {
            OnDraw(canvas);
            DispatchDraw(canvas);
        }

        /// <summary>Called once the view is made from its layout (here: when first looked up by id).</summary>
        protected virtual void OnFinishInflate()
        {
        }

        internal void PerformFinishInflate() => OnFinishInflate();

        /// <summary>
        /// Neither scrolls nor calls OnOverScrolled, unlike Android, which applies the deltas and
        /// reports whether they were clamped.
        /// </summary>
        protected virtual bool OverScrollBy(int deltaX, int deltaY, int scrollX, int scrollY, int scrollRangeX, int scrollRangeY,
            int maxOverScrollX, int maxOverScrollY, bool isTouchEvent) => false;

        /// <summary>This view, a child added under that id, or the view kept (made on first lookup) for it.</summary>
        public T FindViewById<T>(int id) where T : View => (FindAdded(id) as T) ?? children.Find<T>(Context, id);

        /// <summary>
        /// Android returns null for an id no view carries; here a view is made for it, so the
        /// result is null only when the view kept under that id is not a T.
        /// </summary>
        public View FindViewById(int id) => FindAdded(id) ?? children.Find<View>(Context, id);

        /// <summary>The view under that id if there is one; none is made.</summary>
        internal View FindExisting(int id) => FindAdded(id) ?? children.Get(id);

        /// <summary>The views under this one, added or kept, for the host that touches the screen.</summary>
        internal IEnumerable<View> Descendants()
        {
            var below = children.All().ToList();
            if (this is ViewGroup group)
                for (int i = 0; i < group.ChildCount; i++)
                    below.Add(group.GetChildAt(i));
            return below.Where(v => v != null).SelectMany(v => new[] { v }.Concat(v.Descendants()));
        }

        View FindAdded(int id)
        {
            if (id == Id && id != 0)
                return this;
            if (this is ViewGroup group)
                for (int i = 0; i < group.ChildCount; i++)
                    if (group.GetChildAt(i)?.FindAdded(id) is View found)
                        return found;
            return null;
        }
    }

    public enum MeasureSpecMode
    {
        Unspecified = 0,
        Exactly = 0x40000000,
        AtMost = unchecked((int)0x80000000)
    }

    /// <summary>The views of a window or a view group, by id.</summary>
    internal class ViewTree
    {
        readonly Dictionary<int, View> views = new Dictionary<int, View>();

        public View[] All()
        {
            lock (views)
                return views.Values.ToArray();
        }

        public View Get(int id)
        {
            lock (views)
                return views.TryGetValue(id, out var view) ? view : null;
        }

        public T Find<T>(Context context, int id) where T : View
        {
            lock (views)
            {
                if (!views.TryGetValue(id, out var view))
                {
                    var type = typeof(T) == typeof(View) ? LayoutType(id) ?? typeof(T) : typeof(T);
                    var withAttrs = type.GetConstructor(new[] { typeof(Context), typeof(IAttributeSet) });
                    view = withAttrs != null
                        ? (View)withAttrs.Invoke(new object[] { context, null })
                        : (View)Activator.CreateInstance(type, context);
                    view.Id = id;
                    views[id] = view;
                    view.PerformFinishInflate();
                }
                return view as T;
            }
        }

        /// <summary>
        /// For a lookup that names no type: the class of the element with that id in the app's
        /// layout files (Resources/layout/*.xml beside the program), as inflating would make it.
        /// </summary>
        static Type LayoutType(int id)
        {
            var name = Android.App.Application.Context?.GetType().Assembly.GetTypes().FirstOrDefault(t => t.Name == "Resource" && !t.IsNested)?.GetNestedType("Id")
                ?.GetFields().FirstOrDefault(f => f.FieldType == typeof(int) && (int)f.GetValue(null) == id)?.Name;
            var folder = Path.Combine(AppContext.BaseDirectory, "Resources", "layout");
            if (name == null || !Directory.Exists(folder))
                return null;
            XNamespace android = "http://schemas.android.com/apk/res/android";
            var tag = Directory.GetFiles(folder, "*.xml").SelectMany(f => XDocument.Load(f).Descendants())
                .FirstOrDefault(e => ((string)e.Attribute(android + "id"))?.Split('/').Last() == name)?.Name.LocalName;
            return tag == null ? null : new[] { typeof(View).Assembly, Android.App.Application.Context.GetType().Assembly }.SelectMany(a => a.GetTypes())
                .FirstOrDefault(t => typeof(View).IsAssignableFrom(t) && (tag.Contains('.') ? string.Equals(t.FullName, tag, StringComparison.OrdinalIgnoreCase)
                    : t.Name == tag && (t.Namespace == "Android.Widget" || t.Namespace == "Android.Views" || t.Namespace == "Android.Webkit")));
        }
    }

    /// <summary>Animates a view's properties: the end values are set at once, nothing is drawn.</summary>
    public class ViewPropertyAnimator : Java.Lang.Object
    {
        readonly View view;

        internal ViewPropertyAnimator(View view) => this.view = view;

        public ViewPropertyAnimator Alpha(float value)
        {
            view.Alpha = value;
            return this;
        }

        public ViewPropertyAnimator X(float value)
        {
            view.SetX(value);
            return this;
        }

        public ViewPropertyAnimator Rotation(float value)
        {
            view.Rotation = value;
            return this;
        }

        public ViewPropertyAnimator SetDuration(long duration) => this;

        public void Start()
        {
        }
    }
}
