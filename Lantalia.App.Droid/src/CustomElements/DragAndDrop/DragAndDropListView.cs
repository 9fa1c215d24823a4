/*
 * Turns an MvxListView into a reorderable list: a press in the left quarter of the width starts a
 * drag, a bitmap of the touched row floats over the screen in its own window while the finger
 * moves, and on release the start and end positions go to the drop listener. OnTouchEvent drives
 * the sequence StartDrag, Drag on each move, then StopDrag, sharing the start position, finger
 * offset and overlay image through fields. Each listener is optional, and a call to it is skipped
 * when it is unset.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using MvvmCross.Platform;
using MvvmCross.Platform.Core;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using Lantalia.App.Core.Services;
using Lantalia.App.Core.ViewModels;

namespace Lantalia.App.Droid.CustomElements.DragAndDrop
{
    public class DragAndDropListView : MvxListView
    {
        /// <summary>
        /// Set by a qualifying press and cleared by the next event that is neither a press nor a
        /// move; while set, every touch event is consumed here.
        /// </summary>
        private bool _dragMode;

        private int _startPosition;
        private int _endPosition;

        private int _dragPointOffset;

        /// <summary>
        /// The overlay window's image; null whenever no drag is showing, which turns Drag and
        /// StopDrag into no-ops.
        /// </summary>
        private ImageView _dragView;

        private DropListener _dropListener;
        private RemoveListener _removeListener;
        private DragListener _dragListener;
		
        public DragAndDropListView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        public void setDropListener(DropListener l)
        {
            _dropListener = l;
        }

        public void setRemoveListener(RemoveListener l)
        {
            _removeListener = l;
        }

        public void setDragListener(DragListener l)
        {
            _dragListener = l;
        }

        public override bool OnTouchEvent(MotionEvent ev)
        {
            var action = ev.Action;
            var x = (int) ev.GetX();
            var y = (int) ev.GetY();

            // Only a press with x under a quarter of the width enters drag mode; e.g. on a
            // 400-pixel-wide list a press at x 90 drags, while one at x 150 goes to normal
            // scrolling and clicking.
            if (action == MotionEventActions.Down && x < Width/4)
            {
                _dragMode = true;
            }

            if (!_dragMode)
                return base.OnTouchEvent(ev);

            switch (action)
            {
                case MotionEventActions.Down:
                    // PointToPosition returns InvalidPosition when the press lands outside any
                    // row, and then no overlay is made.
                    _startPosition = PointToPosition(x, y);
                    if (_startPosition != AdapterView.InvalidPosition)
                    {
                        // GetChildAt counts only visible children, so the adapter position is
                        // shifted by the first visible position.
                        var mItemPosition = _startPosition - FirstVisiblePosition;
                        _dragPointOffset = y - GetChildAt(mItemPosition).Top;
                        // The offset ends as touch-in-row minus the list's screen offset, so y
                        // minus it gives the row's top on screen; e.g. y 250, row top 200, raw y
                        // 400: the offset is 50 minus 150, which is -100, and the overlay's Y is
                        // 350.
                        _dragPointOffset -= ((int) ev.RawY) - y;

                        StartDrag(mItemPosition, y);
                        Drag(0, y);
                    }
                    break;
                case MotionEventActions.Move:
                    Drag(0, y);
                    break;
                // Up, Cancel and any other action end the drag; the drop is reported only when
                // both the start and end positions fall on rows.
                default:
                    _dragMode = false;
                    _endPosition = PointToPosition(x, y);
                    StopDrag(_startPosition - FirstVisiblePosition);
                    if (_dropListener != null && _startPosition != AdapterView.InvalidPosition && _endPosition != AdapterView.InvalidPosition)
                        _dropListener.OnDrop(_startPosition, _endPosition);
                    break;
            }
            // Returning true keeps the gesture's later events coming to this view while in drag
            // mode.
            return true;
        }

        /// <summary>
        /// Callers always pass x 0, so the image stays at the left edge and follows the finger only
        /// vertically.
        /// </summary>
        private void Drag(int x, int y)
        {
            if (_dragView != null)
            {
                var windowParams = (WindowManagerLayoutParams)_dragView.LayoutParameters;
                windowParams.X = x;
                windowParams.Y = y - _dragPointOffset;

                // The overlay lives in the window manager, not in the list's layout, so moving it
                // needs UpdateViewLayout with the edited parameters.
                var windowManager = Context.GetSystemService("window").JavaCast<IWindowManager>();

                windowManager.UpdateViewLayout(_dragView, windowParams);

                if (_dragListener != null)
                    _dragListener.OnDrag(x, y, null);
            }
        }

        private void StartDrag(int itemIndex, int y)
        {
            // Clears any overlay still left from an earlier drag before making a new one.
            StopDrag(itemIndex);
            IMvxListItemView view = null;
            // The row is found by comparing each visible child's data context by reference with
            // the adapter item, not by child index.
            var item = Adapter.GetRawItem(itemIndex + FirstVisiblePosition);

            for (var i = 0; i < ChildCount; i++)
            {
                view = GetChildAt(i) as IMvxListItemView;

                if (view == null)
                    continue;

                if (ReferenceEquals(view.DataContext, item))
                    break;
            }

            var v = view as View;

            if (v == null)
                return;

            // Destroying an existing cache makes BuildDrawingCache capture the row's current look;
            // otherwise caching is switched on first.
            if (v.DrawingCacheEnabled)
                v.DestroyDrawingCache();
            else
                v.DrawingCacheEnabled = true;

            v.BuildDrawingCache();

            // The drag listener gets the row view itself, after its cache is built.
            if (_dragListener != null)
                _dragListener.OnStartDrag(v);

            var bitmap = Bitmap.CreateBitmap(v.DrawingCache);

            // The overlay window takes no focus or touches, so move and up events keep reaching
            // the list; it may be placed anywhere on screen and is drawn translucent at 90%
            // opacity.
            var windowParams = new WindowManagerLayoutParams
            {
                Gravity = GravityFlags.Top,
                X = 0,
                Y = y - _dragPointOffset,
                Height = ViewGroup.LayoutParams.WrapContent,
                Width = ViewGroup.LayoutParams.WrapContent,
                Flags = WindowManagerFlags.NotFocusable |
                        WindowManagerFlags.NotTouchable |
                        WindowManagerFlags.KeepScreenOn |
                        WindowManagerFlags.LayoutInScreen |
                        WindowManagerFlags.LayoutNoLimits,
                Format = Format.Translucent,
                WindowAnimations = 0,
                Alpha = 0.90f
            };

            var context = Context;
            var iv = new ImageView(context);
            iv.SetImageBitmap(bitmap);
            var windowManager = Context.GetSystemService("window").JavaCast<IWindowManager>();

            // Adding the image to the window manager shows it above the activity until StopDrag
            // removes it.
            windowManager.AddView(iv, windowParams);

            _dragView = iv;
        }

        /// <summary>
        /// itemIndex is a child index among visible rows; the listener gets that child, or null if
        /// it is not shown.
        /// </summary>
        private void StopDrag(int itemIndex)
        {
            if (_dragView != null)
            {
                if (_dragListener != null)
                    _dragListener.OnStopDrag(GetChildAt(itemIndex));
                // Hides, detaches and clears the image before dropping the reference, so the view
                // no longer holds the bitmap.
                _dragView.Visibility = ViewStates.Gone;
                var windowManager = Context.GetSystemService("window").JavaCast<IWindowManager>();

                windowManager.RemoveView(_dragView);
                _dragView.SetImageDrawable(null);

                _dragView = null;
            }
        }
    }
}
