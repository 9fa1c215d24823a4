/*
 * A horizontal layout holding a left menu frame and a main content frame, which slides between
 * them with a SidePanelAnimator driven by touch gestures and messenger messages. OnFinishInflate
 * finds both frames, builds the animator from the screen width and subscribes to hide, navigation
 * and menu-icon messages. OnInterceptTouchEvent records where a touch began and takes over
 * horizontal drags that start near the left edge of the main frame. OnTouchEvent and the gesture
 * callbacks then pass Down, Move, Up and fling directions to the animator, and the menu counts as
 * open when its frame's x is 0.
 */
using Android.App;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid;
using MvvmCross.Platform.Platform;
using MvvmCross.Droid.Platform;
using MvvmCross.Plugins.Messenger;
using Java.Lang;
using System;
using Lantalia.App.Core.Messages;
using static Lantalia.App.Core.Messages.ViewUpdateMessages;
using Lantalia.App.Core.Services;
using Lantalia.App.Droid.Helpers;
using Lantalia.App.Droid.Persistence;
using Object = Java.Lang.Object;

namespace Lantalia.App.Droid.Views
{
	public class SlidingPanelsLayout : LinearLayout, GestureDetector.IOnGestureListener
	{
		private int _touchSlop;
		private bool _isScrolling;
		private LeftMenuView _leftMenuView;

		private LinearLayout _menuFrame;
		private MainPageLayout _mainFrame;

		private SidePanelAnimator _slideAnimator;
		private GestureDetector _gestureDetector;
		private ILocationSettings locationSettings;

        private SidePanelAnimator.Direction direction;

        private float _xDown;
		private float _yDown;

        private IMvxMessenger _messenger;
		private MvxSubscriptionToken _hideSlidePanelToken;
		private MvxSubscriptionToken _changeStateToken;
		private MvxSubscriptionToken _viewNavigatedPanelToken;

		/// <summary>
		/// Lets the runtime wrap an existing Java instance; no constructor does any setup, since
		/// all fields are filled in OnFinishInflate.
		/// </summary>
		protected SlidingPanelsLayout(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer)
			: base(javaReference, transfer)
		{
		}

		public SlidingPanelsLayout(Context context)
			: base(context)
		{
		}

		public SlidingPanelsLayout(Context context, IAttributeSet attrs)
			: base(context, attrs)
		{
		}

		public SlidingPanelsLayout(Context context, IAttributeSet attrs, int defStyle)
			: base(context, attrs, defStyle)
		{
		}

	    public bool IsMenuOpen
	    {
	        // The cast truncates, so any x strictly between -1 and 1 counts as open; for example,
	        // -0.7 becomes 0.
	        get { return (int)_menuFrame.GetX() == 0; }
	    }

		protected override void OnFinishInflate()
		{
			base.OnFinishInflate();

			locationSettings = Mvx.Resolve<ILocationSettings>();

			ViewConfiguration vc = ViewConfiguration.Get(Context);
            _touchSlop = vc.ScaledTouchSlop;

			_menuFrame = FindViewById<LinearLayout>(Resource.Id.leftMenuContainer);
            _mainFrame = FindViewById<MainPageLayout>(Resource.Id.content);

			int leftMenuRightEdge = GetScreenWidth();
			// The screen width is measured once here and passed to the animator as the menu's
			// right edge.
			_slideAnimator = new SidePanelAnimator(_mainFrame, _menuFrame, leftMenuRightEdge, 0.8f, 250);

			// This class is the listener, so the detector calls back into OnDown, OnScroll,
			// OnFling and OnSingleTapUp below.
			_gestureDetector = new GestureDetector(this);
			
			var observer = ViewTreeObserver;

			_messenger = Mvx.Resolve<IMvxMessenger>();
            // Hide and navigation messages both slide in, the direction SlidePanelDiretion picks
            // when the menu is open, so they close it. Delivery is on the main thread and any
            // exception is swallowed.
            _hideSlidePanelToken = _messenger.SubscribeOnMainThread<HideSidePanelMessage>((message) => HideAnyExceptions(() =>                                                                         {
                _slideAnimator.Slide(SidePanelAnimator.Direction.SlideIn);
            }));
            _viewNavigatedPanelToken = _messenger.SubscribeOnMainThread<ViewNavigationMessage>((message) => HideAnyExceptions(()=>
	        {
                _slideAnimator.Slide(SidePanelAnimator.Direction.SlideIn);
	        }));
            _changeStateToken = _messenger.SubscribeOnMainThread<SidePanelIconPressedMessage>((message) => HideAnyExceptions(()=>
				{
                    // Toggles the menu: if it is open, it slides in; if it is closed, it slides
                    // out.
                    var open = ((int)_menuFrame.GetX() == 0);
					SlidePanelDiretion(open);
				}));
		
        }

        /// <summary>
        /// Discards every exception from the action, so a failing slide in a message handler never
        /// reaches the messenger.
        /// </summary>
        void HideAnyExceptions(System.Action action)
        {
            try
            {
                action();
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// The three subscription tokens are disposed only when the Java object is finalized, and
        /// each is nulled so a second pass skips it.
        /// </summary>
        protected override void JavaFinalize()
        {
        
            if (_hideSlidePanelToken != null)
            {
                _hideSlidePanelToken.Dispose();
                _hideSlidePanelToken = null;
            }

            if (_viewNavigatedPanelToken != null)
            {
                _viewNavigatedPanelToken.Dispose();
                _viewNavigatedPanelToken = null;
            }
            
            if (_changeStateToken != null)
            {
                _changeStateToken.Dispose();
                _changeStateToken = null;
            }

            base.JavaFinalize();
        }

		private void SlidePanelDiretion(bool open)
		{
            // true (menu open) gives SlideIn, false gives SlideOut; the choice is kept in the
            // direction field.
            direction = open ? SidePanelAnimator.Direction.SlideIn : SidePanelAnimator.Direction.SlideOut;
			var parentActivity = ((Activity)Context);
		
            _slideAnimator.Slide(direction);
		}

        public override bool OnTouchEvent(MotionEvent e)
		{
            if (e.Action == MotionEventActions.Up)
			{
				if (_slideAnimator != null)
				{
                    // The release position always goes to the animator first, before the tap check
                    // below.
                    _slideAnimator.Up((int)e.RawX);
				}
				
				// With the menu open, a touch that began right of the main frame's left edge and
				// moved under 20 px on both axes counts as a tap on the content and closes the
				// menu. For example, with the frame at x 800, a touch down at 850 and up at 860
				// slides in.
				if ((int)_menuFrame.GetX() == 0 && _xDown > _mainFrame.GetX())
				{
					if (System.Math.Abs(_xDown - e.RawX) < 20 && System.Math.Abs(_yDown - e.RawY) < 20)
					{
						_slideAnimator.Slide(SidePanelAnimator.Direction.SlideIn);
					}
				}
			}

            if (e.Action == MotionEventActions.Down && _slideAnimator != null)
			{
				_slideAnimator.Down();
			}

			// Returning true always keeps this layout receiving the rest of the gesture once it
			// has it.
			_gestureDetector.OnTouchEvent(e);
			return true;
		}

		public override bool OnInterceptTouchEvent(MotionEvent ev)
		{
            var action = ev.Action;
			// Down is recorded and sent to the detector but not intercepted, so child views still
			// get taps.
			if (action == MotionEventActions.Down)
            {
                _xDown = ev.RawX;
                _yDown = ev.RawY;
				_isScrolling = false;
                _gestureDetector.OnTouchEvent(ev);
            }

			// Up and Cancel end any drag and hand the event on to the children.
			if (action == MotionEventActions.Cancel || action == MotionEventActions.Up)
            {
				_isScrolling = false;
                return false;
            }

			if (action == MotionEventActions.Move)
			{
				if (_isScrolling)
				{
					return true;
				}

				// Only horizontal travel is measured. For example, on a 1080 px screen with the
				// main frame at 0, a drag must start left of 270 px; with the main frame at 864,
				// the limit is 1134, so a drag anywhere is taken.
				var distance = CalculateDistance(ev);
				//distance > touchslop means touch was dragged more than the necessary for a tap i.e.
				//therefore deserves intercepting.
				//_xDown < GetScreenWidth()/4+this._mainFrame.GetX() lets us intercept touchevents while the side panel is open  
				if (distance > _touchSlop && _xDown < GetScreenWidth()/4+this._mainFrame.GetX())
				{
					_isScrolling = true;
					return true;
				}
			}

			return false;
		}

		private int CalculateDistance(MotionEvent ev)
		{
			return System.Math.Abs((int)(ev.RawX - _xDown));
		}

		public bool OnDown(MotionEvent e)
		{
			if (_slideAnimator != null)
			{
				_slideAnimator.Down();
			}

			return false;
		}

		public bool OnFling(MotionEvent e1, MotionEvent e2, float velocityX, float velocityY)
		{
			if (System.Math.Abs(velocityX) > System.Math.Abs(velocityY))
			{
				// Only mostly horizontal flings count: a leftward fling (negative velocity) slides
				// in, and a rightward fling slides out.
				var open = (velocityX < 0);
				SlidePanelDiretion(open);

				return true;
			}

			return false;
		}

		public void OnLongPress(MotionEvent e)
		{
			// intentionally left blank
		}

		public bool OnScroll(MotionEvent e1, MotionEvent e2, float distanceX, float distanceY)
		{
			// GestureDetector gives distanceX as the previous x minus the current x, and it is
			// passed to the animator unchanged.
			_slideAnimator.Move(distanceX);
			return false;
		}

		public void OnShowPress(MotionEvent e)
		{
			// intentionally left blank
		}

		public bool OnSingleTapUp(MotionEvent e)
		{
			// A single tap reaches the animator's Up both here and from OnTouchEvent's Up branch.
			_slideAnimator.Up((int)e.RawX);
			return false;
		}

		private int GetScreenWidth()
		{
			var size = new Point();

			// Reads the default display's size in pixels through the window manager system service
			// and returns its width.
			IWindowManager windowManager = Context.GetSystemService("window").JavaCast<IWindowManager>();
			windowManager.DefaultDisplay.GetSize(size);
			int width = size.X;

			return width;
		}
	}
}
