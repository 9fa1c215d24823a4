/*
 * Moves a side panel and the main frame together along the x-axis, both from finger drags and in
 * timed slides. Move follows a drag and clamps the panel's x between minus its width and zero,
 * keeping the main frame beside it. Up picks a direction from where the drag stopped, and Slide
 * animates there. The main frame's Blocking flag is set while the frame sits to the right of zero.
 */
using System;
using Android.Animation;
using Android.Views.Animations;
using Android.Widget;
using Jallavik.Utilities;
using Lantalia.App.Droid.Views;

namespace Lantalia.App.Droid
{
    
    public class SidePanelAnimator
    {
        #region Nested Types
        public enum Direction {
            SlideIn,
            SlideOut
        }
        #endregion


        private readonly MainPageLayout _mainFrame;
        private readonly LinearLayout _slidingFrame;
        private readonly int _screenWidth;
        private readonly int _durationMs;
        private readonly int _slidePanelWidth;

        private ValueAnimator _animator;
        private bool _receivingInput;


        public SidePanelAnimator(MainPageLayout mainFrame, LinearLayout slidingFrame, int screenWidth,
                                 float slidePanelWidthProportion, int durationMs)
        {
            _mainFrame = mainFrame;
            _slidingFrame = slidingFrame;
            _screenWidth = screenWidth;
            _durationMs = durationMs;
            // Panel width in pixels; for example, a 1080-pixel screen with proportion 0.8 gives
            // 864.
            _slidePanelWidth = (int) (screenWidth * slidePanelWidthProportion);

            InitControls();
        }

        public bool ReceivingInput
        {
            get { return _receivingInput; }
            set { _receivingInput = value; }
        }

        public void InitControls()
        {
            var slidingFrameParams = (LinearLayout.LayoutParams) _slidingFrame.LayoutParameters;
            var mainFrameParams = (LinearLayout.LayoutParams) _mainFrame.LayoutParameters;

            // A negative left margin with a matching right margin shifts each frame left by the
            // panel width while it keeps its laid-out width.
            slidingFrameParams.SetMargins(-_slidePanelWidth, 0, _slidePanelWidth, 0);
            slidingFrameParams.Width = _slidePanelWidth;

            mainFrameParams.SetMargins(-_slidePanelWidth, 0, _slidePanelWidth, 0);
            mainFrameParams.Width = _screenWidth;

            _slidingFrame.LayoutParameters = slidingFrameParams;
            _mainFrame.LayoutParameters = mainFrameParams;
        }

        public void Move(float distanceX)
        {
            // use flag to ignore subsequent up() call if there is a thread
            _receivingInput = true;

            // Listeners are removed before Cancel, so the cancelled slide's end handler does not
            // clear the input flag or reset Blocking in the middle of a drag.
            if (_animator != null)
            {
                _animator.RemoveAllUpdateListeners();
                _animator.RemoveAllListeners();
                _animator.Cancel();
            }

            _animator = null;

            float oldSlidPanelX = _slidingFrame.GetX();
            // A positive distanceX moves the panel left. Example: width 600, x -100 and distanceX
            // -200 give 100, which is clamped to 0, so the panel and the main frame each move by
            // +100.
            float newSlidPanelX = oldSlidPanelX - distanceX;
            newSlidPanelX = Math.Min(newSlidPanelX, 0);
            newSlidPanelX = Math.Max(newSlidPanelX, -_slidePanelWidth);

            float slidPanelDeltaX = newSlidPanelX - oldSlidPanelX;

            float oldMainFrameX = _mainFrame.GetX();
            float newMainFrameX = oldMainFrameX + slidPanelDeltaX;

            _slidingFrame.SetX(newSlidPanelX);

            _mainFrame.SetX(newMainFrameX);
            UpdateMainFrameBlockingState();
	    }

        private void UpdateMainFrameBlockingState()
        {
            var set = _mainFrame.GetX() > 0;
            _mainFrame.Blocking = set;
        }

        public void Slide(Direction direction)
	    {
	        _receivingInput = true;
	        _mainFrame.Blocking = true;

            // Duration scales with the distance still to travel. With 300 ms, width 600 and start
            // -150, sliding in to -600 covers 450 px and takes 225 ms.
            int to = direction == Direction.SlideIn ? -_slidePanelWidth : 0;

	        int startPosition = (int) _slidingFrame.GetX();

            _animator = ValueAnimator.OfInt(new[] { startPosition, to });

            int durationMs = (int) (_durationMs* (Math.Abs(to - startPosition) / (double) _slidePanelWidth));

            _animator.SetDuration(durationMs);

            _animator.SetInterpolator(new AccelerateDecelerateInterpolator());

            _animator.Update += (o, eventArgs) =>
	            {
                    var value = (int)eventArgs.Animation.AnimatedValue;
	            	_slidingFrame.SetX(value);
	                // Keeps the main frame against the panel's right edge on every frame of the
	                // animation.
	                _mainFrame.SetX(value + _slidingFrame.Width);
	            };

	        _animator.AnimationEnd += (sender, e) =>
	            {
	                _animator = null;
	                _receivingInput = false;
	                UpdateMainFrameBlockingState();
	            };

            _animator.Start();
	    }

        public void Up(int x)
        {
            int position = (int) _slidingFrame.GetX();
            if (position == 0)
            {
            }

            // A panel more than half hidden slides in to minus its width; otherwise it slides out
            // to 0. With width 600 the cutoff is -300, so x -400 slides in and x -200 slides out.
            var direction = position < -_slidePanelWidth / 2 ? Direction.SlideIn : Direction.SlideOut;
            Slide(direction);
            _receivingInput = false;
        }

        public void Down()
	    {

	    }
    }
}
