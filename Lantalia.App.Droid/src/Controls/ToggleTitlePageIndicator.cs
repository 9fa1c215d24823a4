/*
 * Provides a title page indicator whose touch handling can be switched off through SwipeEnabled,
 * which defaults to true. The file also holds an event-args type carrying an integer State, and a
 * RelativeLayout subclass whose draw overrides only call the base class.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;
using Com.Viewpagerindicator;

namespace Lantalia.App.Droid.Controls
{
    // ReSharper disable once InconsistentNaming
    public class ToggleTitlePageIndicator : TitlePageIndicator
    {
        public bool SwipeEnabled
        {
            get { return _swipeEnabled; }
            set { _swipeEnabled = value; }
        }

        private bool _swipeEnabled = true;

        public ToggleTitlePageIndicator(Context context) : base(context) { }
        public ToggleTitlePageIndicator(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public ToggleTitlePageIndicator(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }

        /// <summary>
        /// The &amp;&amp; short-circuits, so the base handler never sees the event while swiping is
        /// disabled. Returning false reports the touch as unconsumed, so Android stops sending that
        /// gesture's later events to this view.
        /// </summary>
        public override bool OnTouchEvent(MotionEvent e)
        {
            return SwipeEnabled && base.OnTouchEvent(e);
        }
    }

    public class PageScrollStateChangedEventArgs : EventArgs
    {
        public int State { get; set; }
    }

    class RelativeLayoutClipped : RelativeLayout
    {
        public RelativeLayoutClipped(Context context) : base(context) { }
        public RelativeLayoutClipped(Context context, IAttributeSet attrs) : base(context, attrs) { }
        public RelativeLayoutClipped(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle) { }

        public override void Draw(Canvas canvas)
        {
            base.Draw(canvas);
        }
        /// <summary>
        /// Lets the Xamarin runtime create a managed wrapper for a Java instance that already
        /// exists.
        /// </summary>
        protected RelativeLayoutClipped (IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        protected override void DispatchDraw(Canvas canvas)
        {
            base.DispatchDraw(canvas);
        }

        protected override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);
        }
    }
}
