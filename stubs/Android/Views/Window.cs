// Stands in for Android.Views' window types of Mono.Android (Window, IWindowManager, Display,
// WindowManagerLayoutParams, ViewTreeObserver, OrientationEventListener) and
// Android.Views.InputMethods: no screen is here; the display reports a fixed portrait phone
// screen, windows keep their settings, and the soft keyboard does nothing.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Hardware;
using Android.OS;
using Android.Runtime;
using Android.Util;

namespace Android.Views
{
    public enum SurfaceOrientation
    {
        Rotation0 = 0,
        Rotation90 = 1,
        Rotation180 = 2,
        Rotation270 = 3
    }

    [Flags]
    public enum WindowManagerFlags
    {
        NotFocusable = 8,
        NotTouchable = 16,
        KeepScreenOn = 128,
        LayoutInScreen = 256,
        LayoutNoLimits = 512
    }

    public class Window : Java.Lang.Object
    {
        public SoftInput SoftInputMode { get; private set; }

        public WindowManagerFlags Flags { get; private set; }

        public void SetSoftInputMode(SoftInput mode) => SoftInputMode = mode;

        public void AddFlags(WindowManagerFlags flags) => Flags |= flags;

        public void ClearFlags(WindowManagerFlags flags) => Flags &= ~flags;
    }

    public class WindowManagerLayoutParams : ViewGroup.LayoutParams
    {
        public WindowManagerLayoutParams() : base(MatchParent, MatchParent)
        {
        }

        public GravityFlags Gravity { get; set; }
        public int X { get; set; }
        public int Y { get; set; }
        public WindowManagerFlags Flags { get; set; }
        public Format Format { get; set; }
        public int WindowAnimations { get; set; }
        public float Alpha { get; set; } = 1;
    }

    public sealed class Display : Java.Lang.Object
    {
        internal const int WidthPixels = 1080, HeightPixels = 1920;
        internal const float Density = 3;

        public SurfaceOrientation Rotation => SurfaceOrientation.Rotation0;

        public void GetMetrics(DisplayMetrics outMetrics)
        {
            outMetrics.WidthPixels = WidthPixels;
            outMetrics.HeightPixels = HeightPixels;
            outMetrics.Density = Density;
            outMetrics.ScaledDensity = Density;
            outMetrics.DensityDpi = (int)(Density * 160);
        }

        public void GetSize(Point outSize)
        {
            outSize.X = WidthPixels;
            outSize.Y = HeightPixels;
        }
    }

    public interface IWindowManager : IJavaObject
    {
        Display DefaultDisplay { get; }
        void AddView(View view, ViewGroup.LayoutParams @params);
        void UpdateViewLayout(View view, ViewGroup.LayoutParams @params);
        void RemoveView(View view);
    }

    /// <summary>The windows added over the activities (overlays): kept in a list.</summary>
    internal class WindowManager : Java.Lang.Object, IWindowManager
    {
        readonly List<View> views = new List<View>();

        public Display DefaultDisplay { get; } = new Display();

        /// <summary>
        /// Android throws when the view has already been added; here it is added again, and nothing
        /// is shown.
        /// </summary>
        public void AddView(View view, ViewGroup.LayoutParams @params)
        {
            view.LayoutParameters = @params;
            lock (views)
                views.Add(view);
        }

        public void UpdateViewLayout(View view, ViewGroup.LayoutParams @params) => view.LayoutParameters = @params;

        public void RemoveView(View view)
        {
            lock (views)
                views.Remove(view);
        }
    }

    public sealed class ViewTreeObserver : Java.Lang.Object
    {
        public class GlobalFocusChangeEventArgs : EventArgs
        {
            public GlobalFocusChangeEventArgs(View oldFocus, View newFocus)
            {
                OldFocus = oldFocus;
                NewFocus = newFocus;
            }

            public View OldFocus { get; }
            public View NewFocus { get; }
        }

        public event EventHandler GlobalLayout;
        public event EventHandler<GlobalFocusChangeEventArgs> GlobalFocusChange;

        internal void DispatchGlobalLayout() => GlobalLayout?.Invoke(this, EventArgs.Empty);

        internal void DispatchGlobalFocusChange(View oldFocus, View newFocus)
            => GlobalFocusChange?.Invoke(this, new GlobalFocusChangeEventArgs(oldFocus, newFocus));
    }

    /// <summary>No orientation sensor is here: the listener is never told of a change.</summary>
    public abstract class OrientationEventListener : Java.Lang.Object
    {
        protected OrientationEventListener(Context context)
        {
        }

        protected OrientationEventListener(Context context, SensorDelay rate)
        {
        }

        public virtual bool CanDetectOrientation() => false;

        public virtual void Enable()
        {
        }

        public virtual void Disable()
        {
        }

        public abstract void OnOrientationChanged(int orientation);
    }
}

namespace Android.Views.InputMethods
{
    public enum ImeAction
    {
        ImeNull = 0,
        Go = 2,
        Search = 3,
        Send = 4,
        Next = 5,
        Done = 6
    }

    [Flags]
    public enum HideSoftInputFlags
    {
        None = 0,
        ImplicitOnly = 1,
        NotAlways = 2
    }

    [Flags]
    public enum ShowFlags
    {
        Implicit = 1,
        Forced = 2
    }

    /// <summary>There is no soft keyboard here: showing and hiding it does nothing.</summary>
    public sealed class InputMethodManager : Java.Lang.Object
    {
        public bool ShowSoftInput(View view, ShowFlags flags) => false;

        public bool HideSoftInputFromWindow(IBinder windowToken, HideSoftInputFlags flags) => false;
    }
}

namespace Android.Views
{
    /// <summary>The touch and scroll thresholds of a phone screen (in pixels at its density).</summary>
    public class ViewConfiguration : Java.Lang.Object
    {
        ViewConfiguration()
        {
        }

        public static ViewConfiguration Get(Context context) => new ViewConfiguration();

        /// <summary>
        /// Fixed at 24 pixels (8 times the density of 3) on every device, while Android reads the
        /// slop from the device's configuration.
        /// </summary>
        public int ScaledTouchSlop => (int)(8 * Display.Density);
    }
}
