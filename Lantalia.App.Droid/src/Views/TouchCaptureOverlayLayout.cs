/*
 * A relative layout whose Blocking flag decides whether it swallows touches.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace Lantalia.App.Droid.Views
{
    public class TouchCaptureOverlayLayout : RelativeLayout
    {
        public bool Blocking { get; set; }

        public TouchCaptureOverlayLayout(Context context)
            : base(context)
        {

        }

        public TouchCaptureOverlayLayout(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public TouchCaptureOverlayLayout(Context context, IAttributeSet attrs, int defStyle)
            : base(context, attrs, defStyle)
        {
        }

        protected TouchCaptureOverlayLayout(System.IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override bool OnTouchEvent(MotionEvent e)
        {
            // When false, the event is left for views beneath the overlay.
            return Blocking;
        }

        public override bool OnInterceptTouchEvent(MotionEvent ev)
        {
            // When true, every touch is taken from the children as well, so nothing inside the
            // overlay or behind it reacts.
            return Blocking;
        }

    }
}
