/*
 * Android activity that hosts the app's main content frame between a left side-menu drawer and an
 * optional right drawer, and routes registered MvvmCross view models into that frame or into a
 * dialog host. OnViewModelSet inflates the layout, captures the DrawerLayout and wires its events,
 * so the lifecycle and drawer members that touch _drawer depend on it having run. Drawer open,
 * close and slide events keep the view model's IsVisible flag current and publish messenger
 * messages, while OnResume subscribes to two messages that OnPause disposes again. Two chained
 * scale animations, linked through OnAnimationEnd and shared flags, grow or shrink a second
 * temperature gradient view over the content.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using AndroidX.DrawerLayout.Widget;
using AndroidX.Fragment.App;
using Honeywell.AppAnalyticsService;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using Lantalia.App.Core.Helpers;
using Lantalia.App.Core.Messages;
using static Lantalia.App.Core.Messages.ViewUpdateMessages;
using Lantalia.App.Core.Resources.LocalStrings;
using Lantalia.App.Core.Services;
using Lantalia.App.Core.ViewModels;
using Lantalia.App.Core.ViewModels.Settings.App;
using Lantalia.App.Droid.Controls;
using Lantalia.App.Droid.Presenters;
using Lantalia.App.Droid.Services;

namespace Lantalia.App.Droid.Views
{
    /// <summary>
    /// Locked to portrait, and AdjustPan pans the window to keep focused input visible instead of
    /// resizing the layout around the soft keyboard.
    /// </summary>
    [Activity(Label = "@string/appname",
        ScreenOrientation = ScreenOrientation.Portrait,
        WindowSoftInputMode = SoftInput.AdjustPan)]
    public class LeftMenuView : MvxViewFragmentHost, Animation.IAnimationListener
    {
        /// <summary>
        /// Direction of the running animation sequence; stage one stores it so OnAnimationEnd can
        /// start stage two the same way and knows whether to notify the listener.
        /// </summary>
        private bool animationEnlarge = true;
        private FrameLayout _mainFragmentFrame;
        /// <summary>
        /// Messenger subscription tokens: a subscription stays alive only while its token is held,
        /// so OnPause disposes and clears each one and OnResume creates fresh ones.
        /// </summary>
        private MvxSubscriptionToken _quickActionEnabledToken;
        private MvxSubscriptionToken _clearLocationsToken;
        private MvxSubscriptionToken _hideSidePanelToken;
        private IMvxMessenger _mvxMessage;
        /// <summary>
        /// Makes the credentials test in OnResume run only on the first resume of this instance.
        /// </summary>
        private bool _backgroundAuthenticationRequested;
        /// <summary>
        /// Created once in RegisterFragmentViewModels and reused on later calls; OnDestroy
        /// unregisters it from the fragment presenter.
        /// </summary>
        private MvxDialogFragmentHost _dialogFragmentHost;
        private DrawerLayout _drawer;
        /// <summary>
        /// Slide offset from the previous DrawerSlide event, used to spot the moment a drawer
        /// leaves the fully closed position.
        /// </summary>
        private float _lastDrawerSlideOffset;

        public LeftMenuView()
        {
            LoggerHelper.Trace("CTOR - LeftMenuView");
        }

        public ImageView TopMenuIconLeft { get; set; }
        public ImageView TopMenuIconRight { get; set; }

        private bool _rightMenuEnabled;

        /// <summary>
        /// Showing the right icon also unlocks the end drawer; hiding it locks that drawer closed
        /// so it can't be swiped open. Needs TopMenuIconRight and _drawer, so it is only usable
        /// once InitialiseActionBar has run.
        /// </summary>
        public bool RightMenuEnabled
        {
            get => _rightMenuEnabled;
            set
            {
                _rightMenuEnabled = value;

                // Detaching first means setting true repeatedly does not stack duplicate click
                // handlers.
                TopMenuIconRight.Click -= OnRightButtonClick;

                if (_rightMenuEnabled)
                {
                    TopMenuIconRight.Visibility = ViewStates.Visible;
                    TopMenuIconRight.Click += OnRightButtonClick;

                    _drawer.SetDrawerLockMode((int)DrawerLockMode.Unlocked, (int)GravityFlags.End);
                }
                else
                {
                    TopMenuIconRight.Visibility = ViewStates.Invisible;
                    TopMenuIconRight.Click -= OnRightButtonClick;
                    _drawer.SetDrawerLockMode((int)DrawerLockMode.LockedClosed, (int)GravityFlags.End);
                }
            }
        }

        /// <summary>
        /// Typed view of the base view model; the as cast yields null if the base holds some other
        /// view model type.
        /// </summary>
        public new LeftMenuViewModel ViewModel
        {
            get => base.ViewModel as LeftMenuViewModel;
            set => base.ViewModel = value;
        }

        /// <summary>
        /// Back with any drawer open only closes the drawers; with both closed the task is sent to
        /// the background instead, so this method never finishes the activity.
        /// </summary>
        public override void OnBackPressed()
        {
            if (!_drawer.IsDrawerOpen((int)GravityFlags.Start) && !_drawer.IsDrawerOpen((int)GravityFlags.End))
            {
                MoveTaskToBack(true);
            }

            EnsureDrawersClosed();
        }
        /// <summary>
        /// Puts a new right-menu fragment, with a view model built by the IoC container, into the
        /// right drawer frame, replacing any fragment already there. It does not enable the right
        /// menu; RightMenuEnabled still governs whether that drawer can open.
        /// </summary>
        public void AddRightMenuFragment()
        {
            var fragment = Droid.Views.RightMenuFragmentView.NewInstance();
            fragment.ViewModel = Mvx.IocConstruct<RightMenuViewModel>();
            SupportFragmentManager.BeginTransaction().Replace(Resource.Id.right_drawer_frame, fragment)
                .Commit();
        }
        public void UpdateHeaderText(string text)
        {
            FindViewById<TextView>(Resource.Id.titleTextView).Text = text;
        }


        /// <summary>
        /// Notified only when an enlarge sequence finishes both stages; null means no one is told.
        /// </summary>
        private ILeftMenuViewAnimationListener _animationListener;
        public ILeftMenuViewAnimationListener AnimationListener
        {
            get => _animationListener;
            set => _animationListener = value;
        }
        
        /// <summary>
        /// Stage one of the overlay transition: places temperatureGradientView2 at its start
        /// rectangle, copies the displayed temperatures from the small gradient view, and scales it
        /// over 300 ms toward the padded content area. Does nothing when a required view is missing
        /// or a sequence is already running.
        /// </summary>
        public void RunSetTempTransitionAnimation1(bool enlarge)
        {
            var contentFrame = FindViewById<View>(Resource.Id.content_frame);
            var tempView = FindViewById<TemperatureGradientView>(Resource.Id.temperatureGradientView);

            var actionbarLayout = FindViewById<View>(Resource.Id.actionbarLayout);
            var abLorsafenLogoView = FindViewById<View>(Resource.Id.titleImageView);
            var tabBar = FindViewById<TabWidget>(Android.Resource.Id.Tabs);

            var newTemperatureView = FindViewById<TemperatureGradientView>(Resource.Id.temperatureGradientView2);

            if (contentFrame == null || tempView == null || abLorsafenLogoView == null || abLorsafenLogoView == null ||
                tabBar == null || newTemperatureView == null)
            {
                return;
            }

            // Guards against overlapping sequences; animationActive is cleared only when stage two
            // ends in OnAnimationEnd.
            if (animationActive)
            {
                return;
            }

            animationActive = true;

            newTemperatureView.Temperature1 = tempView.Temperature1;
            newTemperatureView.Temperature2 = tempView.Temperature2;
            newTemperatureView.ShowTemperature1Only = tempView.ShowTemperature1Only;
            newTemperatureView.ShowTemperature2Only = tempView.ShowTemperature2Only;

            animationEnlarge = enlarge;
            // Tells OnAnimationEnd that the next end event belongs to stage one.
            animation1Complete = false;

            var rect = new Rect();
            // The small view's left screen edge becomes the gap used as padding around the
            // enlarged area.
            tempView.GetGlobalVisibleRect(rect);

            // Example: contentFrame 1080x1600, tabBar 150, tempView 300x200 with rect.Left 40,
            // actionbarLayout 120, abLorsafenLogoView 80. Then actionBarHeight is 1450,
            // argetHeight is 1450-40-200 = 1210, targetWidth 1000 and targetHeight
            // 1600-80-120-80-150 = 1170. Enlarging starts at 300x200 placed at margins (40, 1210);
            // shrinking starts at the full 1080x1600 at (0, 0).
            var actionBarHeight = contentFrame.Height - tabBar.Height;
            var gap = rect.Left;
            var argetHeight = actionBarHeight - gap - tempView.Height;
            float startWidth = enlarge ? tempView.Width : contentFrame.Width;
            float startHeight = enlarge ? tempView.Height : contentFrame.Height;
            float targetWidth = contentFrame.Width - 2 * gap;
            float targetHeight = contentFrame.Height - 2 * gap - actionbarLayout.Height - abLorsafenLogoView.Height - tabBar.Height;
            var startX = enlarge ? gap : 0;
            var startY = enlarge ? argetHeight : 0;
            var xOffset = gap;
            // yOffset is where the padded area begins below the header: with the numbers above,
            // 40+120+80 = 240.
            var yOffset = xOffset + actionbarLayout.Height + abLorsafenLogoView.Height;

            var l21 = (FrameLayout.LayoutParams)newTemperatureView.LayoutParameters;
            l21.Width = (int)startWidth;
            l21.Height = (int)startHeight;
            l21.LeftMargin = startX;
            l21.TopMargin = startY;

            newTemperatureView.LayoutParameters = l21;
            // When shrinking, the overlay is hidden at its full-size start.
            newTemperatureView.Visibility = enlarge ? ViewStates.Visible : ViewStates.Invisible;

            // Enlarging pivots on the bottom edge (200 in the example), so the view grows upward;
            // shrinking pivots at 1170 * 240 / 280, about 1002, with x always at the horizontal
            // centre. Scale factors are target over start: enlarging gives about 3.33 by 5.85,
            // shrinking about 0.93 by 0.73.
            var pivotY = (int)(enlarge ? startHeight : targetHeight * ((float)yOffset / (yOffset + xOffset)));

            var scaleAnimation = new ScaleAnimation(
                1.0f,
                targetWidth / startWidth,
                1.0f,
                targetHeight / startHeight,
                Dimension.RelativeToSelf,
                0.5f,
                Dimension.Absolute,
                pivotY);

            scaleAnimation.Duration = 300;
            // This activity is the listener for both stages, which is why OnAnimationEnd tells
            // them apart with animation1Complete.
            scaleAnimation.SetAnimationListener(this);
            scaleAnimation.Interpolator = new DecelerateInterpolator();

            // Without FillAfter the scale is dropped when this stage ends; stage two then lays the
            // view out at the target size directly.
            newTemperatureView.StartAnimation(scaleAnimation);
        }

        private bool animationActive;
        private bool animation1Complete;

        /// <summary>
        /// Stage two: the view is laid out at the padded target rectangle where stage one ended,
        /// then scaled over 200 ms to the full content frame when enlarging or back to the small
        /// view's size when shrinking. It repeats stage one's measurements so the two stages meet
        /// at the same rectangle.
        /// </summary>
        public void RunSetTempTransitionAnimation2(bool enlarge)
        {
            var contentFrame = FindViewById<View>(Resource.Id.content_frame);
            var tempView = FindViewById<TemperatureGradientView>(Resource.Id.temperatureGradientView);

            var actionbarLayout = FindViewById<View>(Resource.Id.actionbarLayout);
            var abLorsafenLogoView = FindViewById<View>(Resource.Id.titleImageView);
            var tabBar = FindViewById<TabWidget>(Android.Resource.Id.Tabs);
            var newTemperatureView = FindViewById<TemperatureGradientView>(Resource.Id.temperatureGradientView2);

            if (contentFrame == null || tempView == null || abLorsafenLogoView == null || abLorsafenLogoView == null ||
                tabBar == null || newTemperatureView == null)
            {
                return;
            }

            newTemperatureView.Temperature1 = tempView.Temperature1;
            newTemperatureView.Temperature2 = tempView.Temperature2;
            newTemperatureView.ShowTemperature1Only = tempView.ShowTemperature1Only;
            newTemperatureView.ShowTemperature2Only = tempView.ShowTemperature2Only;

            var rect = new Rect();
            tempView.GetGlobalVisibleRect(rect);

            // Using the same gap as stage one makes targetWidth and targetHeight equal stage one's
            // end size.
            var xGap = rect.Left;

            float targetWidth = contentFrame.Width - 2 * xGap;
            float targetHeight = contentFrame.Height - 2 * xGap - actionbarLayout.Height - abLorsafenLogoView.Height - tabBar.Height;
            float endWidth = enlarge ? contentFrame.Width : tempView.Width;
            float endHeight = enlarge ? contentFrame.Height : tempView.Height;
            var xOffset = xGap;
            var yOffset = xOffset + actionbarLayout.Height + abLorsafenLogoView.Height;

            var l21 = (FrameLayout.LayoutParams)newTemperatureView.LayoutParameters;
            l21.Width = (int)targetWidth;
            l21.Height = (int)targetHeight;
            l21.LeftMargin = xOffset;
            // With the example numbers the view now sits at 1000x1170 at margins (40, 240).
            l21.TopMargin = yOffset;

            newTemperatureView.LayoutParameters = l21;

            // Enlarging: scale 1.08 by about 1.37 around y = 1170 * 240 / (240+40+150), about 653.
            // Shrinking: scale 0.3 by about 0.17 around the bottom edge at 1170.
            var pivotY = (int)(enlarge ? targetHeight * ((float)yOffset / (yOffset + xOffset + tabBar.Height)) : targetHeight);

            var scaleAnimation = new ScaleAnimation(
                1.0f,
                endWidth / targetWidth,
                1.0f,
                endHeight / targetHeight,
                Dimension.RelativeToSelf,
                0.5f,
                Dimension.Absolute,
                pivotY);

            scaleAnimation.Duration = 200;
            scaleAnimation.SetAnimationListener(this);
            // Only an enlarged overlay keeps its final scale after the animation; a shrunk one
            // returns to its laid-out size.
            scaleAnimation.FillAfter = enlarge;
            scaleAnimation.Interpolator = new DecelerateInterpolator();

            newTemperatureView.StartAnimation(scaleAnimation);
        }

        /// <summary>
        /// Runs for both stages: the first end event starts stage two in the stored direction, the
        /// second clears animationActive so a new sequence may start, and only an enlarge sequence
        /// calls the listener.
        /// </summary>
        public void OnAnimationEnd(Animation animation)
        {
            if (!animation1Complete)
            {
                animation1Complete = true;
                RunSetTempTransitionAnimation2(animationEnlarge);
            }
            else
            {
                animationActive = false;

                if (animationEnlarge)
                {
                    if (_animationListener != null)
                    {
                        _animationListener.OnEnlargeAnimationEnd();
                    }
                }
            }
        }

        public void OnAnimationRepeat(Animation animation)
        {
        }

        public void OnAnimationStart(Animation animation)
        {
        }

        protected override void OnCreate(Bundle bundle)
        {
            LoggerHelper.Trace("LeftMenuView.OnCreate");
            base.OnCreate(null);

            // Registers this activity as the main Android activity only if none is registered yet,
            // so an earlier registration keeps that slot.
            if (!Mvx.CanResolve<IMvxAndroidMainActivity>())
            {
                Mvx.RegisterSingleton<IMvxAndroidMainActivity>(new MvxAndroidMainActivity(this));
            }

            _mvxMessage = Mvx.Resolve<IMvxMessenger>();

            // The side menu fragment gets this activity's view model rather than its own.
            var sideMenuFragment = new SideMenuFragmentView();
            sideMenuFragment.ViewModel = ViewModel;
            SupportFragmentManager.BeginTransaction().Replace(Resource.Id.left_drawer_frame, sideMenuFragment).Commit();


            // A non-null bundle means the activity is being recreated; the current sub view model
            // is shown again, and a failure is only reported to the analytics service rather than
            // thrown out of creation.
            if (bundle != null)
            {
                try
                {
                    if (ViewModel.CurrentSubViewModel != null)
                    {
                        ViewModel.ShowCurrentSubViewModel();
                    }
                }
                catch (Exception e)
                {
                    Mvx.Resolve<IAppAnalyticsService>().TrackException(e);
                }
            }
        }

        /// <summary>
        /// Closes each drawer that is open; closed drawers are left alone.
        /// </summary>
        private void EnsureDrawersClosed()
        {
            if (_drawer.IsDrawerOpen((int)GravityFlags.Start))
            {
                _drawer.CloseDrawer((int)GravityFlags.Start);
            }
            if (_drawer.IsDrawerOpen((int)GravityFlags.End))
            {
                _drawer.CloseDrawer((int)GravityFlags.End);
            }
        }


        /// <summary>
        /// Maps a drawer frame id to its gravity. The right drawer may always be locked, but is
        /// unlocked only while RightMenuEnabled is true, so drawer events can't reopen a disabled
        /// right menu. Ids of other views are ignored.
        /// </summary>
        private void SetDrawerLockMode(int drawerResourceId, int drawerLockMode)
        {
            switch (drawerResourceId)
            {
                case Resource.Id.right_drawer_frame:
                    {
                        if (RightMenuEnabled || drawerLockMode != (int)DrawerLockMode.Unlocked)
                        {
                            _drawer.SetDrawerLockMode(drawerLockMode, (int)GravityFlags.End);
                        }
                    }
                    break;
                case Resource.Id.left_drawer_frame:
                    _drawer.SetDrawerLockMode(drawerLockMode, (int)GravityFlags.Start);
                    break;
            }
        }

        protected override void OnDestroy()
        {
            // Unregisters the dialog host from the fragment presenter, if one was created, before
            // the base teardown.
            if (_dialogFragmentHost != null)
            {
                Mvx.Resolve<IFragmentPresenter>().Unregister(_dialogFragmentHost);
            }
            base.OnDestroy();
            LoggerHelper.Trace("LeftMenuView.OnDestroy finished");
        }

        protected override void OnResume()
        {
            base.OnResume();

            // Syncs IsVisible with the drawers, since a drawer can already be open when the
            // activity resumes.
            var visible = _drawer.IsDrawerOpen((int)GravityFlags.Start) || _drawer.IsDrawerOpen((int)GravityFlags.End);

            ViewModel.IsVisible = visible;

            var tvLoading = FindViewById<TextView>(Resource.Id.loading_spinner);
            tvLoading.ContentDescription = LocalStrings.GenericLoadingMessage;
            tvLoading.Text = tvLoading.ContentDescription;

            // The credentials test runs once per instance and not at all while demo mode is
            // active.
            if (!_backgroundAuthenticationRequested)
            {
                _backgroundAuthenticationRequested = true;

                if (!Mvx.Resolve<IDemoDetectorService>().IsDemoActive())
                {
                    ViewModel.AndroidAuthCredentialsTest();
                }
            }
            LoggerHelper.Trace("LeftMenuView.OnResume");

            // Handlers subscribed here run on the main thread until OnPause disposes them; a
            // location data update clears the hosted fragments and a hide message closes the
            // drawers.
            _clearLocationsToken = _mvxMessage
                .SubscribeOnMainThread<LocationDataUpdateMessage>(ClearLocationView);
            _hideSidePanelToken = _mvxMessage
                .SubscribeOnMainThread<HideSidePanelMessage>(message => { EnsureDrawersClosed(); });

            // An overlay still enlarged on resume is shrunk back with the reverse sequence.
            if (FindViewById<View>(Resource.Id.temperatureGradientView2).Visibility == ViewStates.Visible)
            {
                RunSetTempTransitionAnimation1(false);
            }
        }

        protected override void OnPause()
        {
            base.OnPause();
            // IsVisible is forced false while paused, whatever the drawer state; OnResume
            // recomputes it.
            ViewModel.IsVisible = false;
            LoggerHelper.Trace("LeftMenuView.OnPause");
            if (_quickActionEnabledToken != null)
            {
                _quickActionEnabledToken.Dispose();
                _quickActionEnabledToken = null;
            }

            if (_clearLocationsToken != null)
            {
                _clearLocationsToken.Dispose();
                _clearLocationsToken = null;
            }

            if (_hideSidePanelToken != null)
            {
                _hideSidePanelToken.Dispose();
                _hideSidePanelToken = null;
            }
        }

        /// <summary>
        /// Builds the view once a view model is set: inflates the layout, registers presenter
        /// targets, wires the drawer and action bar, and makes the main content frame the fragment
        /// host.
        /// </summary>
        protected override void OnViewModelSet()
        {
            LoggerHelper.Trace("LeftMenuView.OnViewModelSet");
            base.OnViewModelSet();
            SetContentView(Resource.Layout.left_menu_main_view);
            RegisterFragmentViewModels();
            _mainFragmentFrame = FindViewById<FrameLayout>(Resource.Id.main_content);

            _drawer = FindViewById<DrawerLayout>(Resource.Id.drawer_layout);
            // Opening and closing a drawer both leave it unlocked, through SetDrawerLockMode so
            // the right-menu rule still holds.
            _drawer.DrawerOpened += (sender, e) =>
            {
                SetDrawerLockMode(e.DrawerView.Id, (int)DrawerLockMode.Unlocked);
                _mvxMessage.Publish(new InitialLoadSecurityActivityFeedMessage(this));
                ViewModel.IsVisible = true;
            };
            _drawer.DrawerClosed += (sender, e) =>
            {
                SetDrawerLockMode(e.DrawerView.Id, (int)DrawerLockMode.Unlocked);
                ViewModel.IsVisible = false;
            };
            // Publishes SidePanelToggledMessage with true whenever the offset is exactly 0 and
            // with false when it first leaves 0. Example: starting from rest, offsets 0.2, 0.6,
            // 0.0 publish false at 0.2, nothing at 0.6 and true at 0.0.
            _drawer.DrawerSlide += (sender, e) =>
            {
                if (e.SlideOffset.Equals(0f))
                {
                    _mvxMessage.Publish(new SidePanelToggledMessage(this, true));
                }
                else if (_lastDrawerSlideOffset.Equals(0f))
                {
                    _mvxMessage.Publish(new SidePanelToggledMessage(this, false));
                }

                _lastDrawerSlideOffset = e.SlideOffset;
            };

            // Initial IsVisible from the current drawer state; the drawer events keep it up to
            // date afterwards.
            var visible = _drawer.IsDrawerOpen((int)GravityFlags.Start) || _drawer.IsDrawerOpen((int)GravityFlags.End);
            ViewModel.IsVisible = visible;

            var titleTextView = FindViewById<TextView>(Resource.Id.titleTextView);
            var fontService = Mvx.Resolve<IFontService>();
            fontService.SetFont(titleTextView, fontService.SemiBoldFont);

            InitialiseActionBar();
            SetFragmentHostFrame(_mainFragmentFrame);
        }

        protected override void OnStart()
        {
            base.OnStart();
            LoggerHelper.TraceView();
        }

        protected override void OnStop()
        {
            base.OnStop();
            LoggerHelper.TraceView();
        }
        /// <summary>
        /// Any location data update message clears the hosted fragments; the message content is not
        /// used.
        /// </summary>
        private void ClearLocationView(LocationDataUpdateMessage clearLocationViewMessage)
        {
            ClearFragments();
        }

        private void InitialiseActionBar()
        {
            var rootLayout = (RelativeLayout)FindViewById(Resource.Id.banner_layout);
            // Attaching a click handler makes the banner clickable, so taps on it are consumed
            // rather than passed to views behind it.
            rootLayout.Click += (sender, args) => {   };

            TopMenuIconLeft = FindViewById<ImageView>(Resource.Id.topMenu_left);
            TopMenuIconLeft.Click += (sender, e) =>
            {
                _drawer.OpenDrawer((int)GravityFlags.Start);
            };

            TopMenuIconRight = FindViewById<ImageView>(Resource.Id.topMenu_right);

            // The right menu starts disabled: icon hidden and end drawer locked closed until
            // RightMenuEnabled is set true.
            RightMenuEnabled = false;
        }

        private void OnRightButtonClick(object sender, EventArgs e)
        {
            _drawer.OpenDrawer((int)GravityFlags.End);
        }

        /// <summary>
        /// Tells the fragment presenter which host shows each view model: screen-style view models
        /// go into this activity's main frame, the picker and quick-action settings ones into the
        /// dialog host.
        /// </summary>
        private void RegisterFragmentViewModels()
        {
            var fragmentPresenter = Mvx.Resolve<IFragmentPresenter>();
            fragmentPresenter.Register(typeof(LocationTabBarControllerViewModel), this);
            fragmentPresenter.Register(typeof(LocationViewModel), this);
            fragmentPresenter.Register(typeof(LocationSingleZoneViewModel), this);
            fragmentPresenter.Register(typeof(ErrorLocationUnauthorisedViewModel), this);
            fragmentPresenter.Register(typeof(ErrorNoGatewaysOrZonesViewModel), this);
            fragmentPresenter.Register(typeof(ErrorNoTemperatureControlSystemViewModel), this);
            fragmentPresenter.Register(typeof(AccountSettingsViewModel), this);
            fragmentPresenter.Register(typeof(EulaReadOnlyViewModel), this);
            fragmentPresenter.Register(typeof(AppSettingsViewModel), this);
            _dialogFragmentHost = _dialogFragmentHost ?? new MvxDialogFragmentHost(this, SupportFragmentManager);
            fragmentPresenter.Register(typeof(QuickActionsSettingsViewModel), _dialogFragmentHost);
            fragmentPresenter.Register(typeof(StringPickerViewModel), _dialogFragmentHost);
            fragmentPresenter.Register(typeof(StringPickerRadioViewModel), _dialogFragmentHost);
        }
    }
}
