// Stands in for Android.Views' input types of Mono.Android (MotionEvent, KeyEvent, Keycode,
// GestureDetector): events carry the values they are made with; the gesture detector hands a
// touch to its listener as a down, a scroll or a fling.
using System;
using Android.Content;
using Android.Runtime;

namespace Android.Views
{
    public enum MotionEventActions
    {
        Down = 0,
        Up = 1,
        Move = 2,
        Cancel = 3,
        Outside = 4,
        PointerDown = 5,
        PointerUp = 6,
        Mask = 255
    }

    public enum KeyEventActions
    {
        Down = 0,
        Up = 1,
        Multiple = 2
    }

    public enum Keycode
    {
        Unknown = 0,
        Back = 4,
        Enter = 66
    }

    public sealed class MotionEvent : Java.Lang.Object
    {
        readonly float x, y;

        MotionEvent(MotionEventActions action, float x, float y)
        {
            Action = action;
            this.x = x;
            this.y = y;
        }

        /// <summary>
        /// The times and meta state are dropped.
        /// </summary>
        public static MotionEvent Obtain(long downTime, long eventTime, MotionEventActions action, float x, float y, int metaState)
            => new MotionEvent(action, x, y);

        public MotionEventActions Action { get; }

        public MotionEventActions ActionMasked => Action & MotionEventActions.Mask;

        /// <summary>
        /// Raw and view coordinates are the same here; Android gives RawX relative to the screen
        /// and GetX relative to the view.
        /// </summary>
        public float RawX => x;

        public float RawY => y;

        public float GetX() => x;

        public float GetY() => y;
    }

    public class KeyEvent : Java.Lang.Object
    {
        public KeyEvent(KeyEventActions action, Keycode code)
        {
            Action = action;
            KeyCode = code;
        }

        public KeyEventActions Action { get; }

        public Keycode KeyCode { get; }
    }

    public class GestureDetector : Java.Lang.Object
    {
        public interface IOnGestureListener : IJavaObject
        {
            bool OnDown(MotionEvent e);
            bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY);
            void OnLongPress(MotionEvent e);
            bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY);
            void OnShowPress(MotionEvent e);
            bool OnSingleTapUp(MotionEvent e);
        }

        public interface IOnDoubleTapListener : IJavaObject
        {
            bool OnDoubleTap(MotionEvent e);
            bool OnDoubleTapEvent(MotionEvent e);
            bool OnSingleTapConfirmed(MotionEvent e);
        }

        public class SimpleOnGestureListener : Java.Lang.Object, IOnGestureListener, IOnDoubleTapListener
        {
            public virtual bool OnDoubleTap(MotionEvent e) => false;
            public virtual bool OnDoubleTapEvent(MotionEvent e) => false;
            public virtual bool OnSingleTapConfirmed(MotionEvent e) => false;
            public virtual bool OnDown(MotionEvent e) => false;
            public virtual bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY) => false;
            public virtual void OnLongPress(MotionEvent e) { }
            public virtual bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY) => false;
            public virtual void OnShowPress(MotionEvent e) { }
            public virtual bool OnSingleTapUp(MotionEvent e) => false;
        }

        readonly IOnGestureListener listener;
        MotionEvent down, last;

        public GestureDetector(IOnGestureListener listener) => this.listener = listener;

        public GestureDetector(Context context, IOnGestureListener listener) => this.listener = listener;

        /// <summary>A down starts a gesture, a move scrolls it, an up ends it as a tap or a fling.</summary>
        public bool OnTouchEvent(MotionEvent e)
        {
            switch (e.ActionMasked)
            {
                case MotionEventActions.Down:
                    down = last = e;
                    return listener.OnDown(e);
                case MotionEventActions.Move when down != null:
                    var handled = listener.OnScroll(down, e, last.RawX - e.RawX, last.RawY - e.RawY);
                    last = e;
                    return handled;
                // An up at the exact down point is a tap; any other up is a fling, its velocity
                // being the total distance moved, not pixels per second. Android needs a minimum
                // speed for a fling and also reports long presses and double taps; this stub never
                // does.
                case MotionEventActions.Up when down != null:
                    var start = down;
                    down = null;
                    return start.RawX == e.RawX && start.RawY == e.RawY
                        ? listener.OnSingleTapUp(e)
                        : listener.OnFling(start, e, e.RawX - start.RawX, e.RawY - start.RawY);
                default:
                    return false;
            }
        }
    }
}
