/*
 * A side menu fragment that lists locations and marks one as current. A
 * LocationEntrySelectedMessage, or the LocationsUpdateMessage that ends a refresh, runs
 * _refreshAction. That action sets the Current flags and rebuilds the list adapter while keeping
 * the scroll position. Tapping the refresh icon spins it and waits for the locations update, and
 * touches on the menu header go to a gesture detector.
 */
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Plugins.Messenger;
using Lantalia.App.Core.Helpers;
using static Lantalia.App.Core.Messages.ViewUpdateMessages;
using Lantalia.App.Core.ViewModels;
using Lantalia.App.Droid.Services;
using static MvvmCross.Binding.Droid.BindingContext.MvxBindingContextOwnerExtensions;

namespace Lantalia.App.Droid.Views
{
    using System;

    [MvvmCross.Platform.IoC.MvxUnconventional]
    [Register("lantalia.app.droid.views.SideMenuFragmentView")]
    public class SideMenuFragmentView : MvxFragment, View.IOnTouchListener
    {
        public new LeftMenuViewModel ViewModel
        {
            get { return base.ViewModel as LeftMenuViewModel; }
            set { base.ViewModel = value; }
        }

        private MvxSubscriptionToken _token;
        private MvxSubscriptionToken _refreshCompleteToken;

        /// <summary>
        /// Starts true, so taps on the refresh icon do nothing until something sets IsRefreshing to
        /// false.
        /// </summary>
        private Boolean _isRefreshing = true;
        private MvxListView _listView;
        private Action<MenuItemViewModel> _refreshAction;       
        private ImageView refreshAnimatingIcon;
        private TextView menuHeaderTextView;
        private GestureDetector _gestureDetector;
        private View _view;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            var messenger = MvvmCross.Platform.Mvx.Resolve<IMvxMessenger>();
            // Subscribed in OnCreate, before the view exists; DeliveryAction ignores messages
            // until OnCreateView has set _refreshAction.
            _token = messenger.SubscribeOnMainThread<LocationEntrySelectedMessage>(DeliveryAction);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            _view = this.BindingInflate(Resource.Layout.controls_menu_left_layout, null);
            _listView = _view.FindViewById<MvxListView>(Resource.Id.menuListView);
            _listView.ChoiceMode = ChoiceMode.Single;
            _listView.Adapter = new SideMenuAdapter(_view.Context, (IMvxAndroidBindingContext)this.BindingContext, this);

            // Takes the selected item, or null to fall back to the default location.
            _refreshAction = viewModel =>
            {
                foreach (var sectionGroup in ViewModel.MenuItems.GroupedList)
                {
                    foreach (var menuItem in sectionGroup)
                    {
                        // Every item is cleared first; with a null argument only default-location
                        // items end up marked.
                        menuItem.Current = viewModel == null && menuItem.IsDefaultLocation;
                    }
                }

                if (viewModel != null)
                {
                    viewModel.Current = true;
                }

                var index = _listView.FirstVisiblePosition;
                var v = _listView.GetChildAt(0);
                // Offset of the first visible row from the list's top padding. For example, a
                // first row at Top 30 with PaddingTop 10 gives 20.
                var top = (v == null) ? 0 : (v.Top - _listView.PaddingTop);

                // A new adapter makes the list redraw with the updated flags. The saved position
                // and offset then restore where the user was scrolled.
                _listView.Adapter = new SideMenuAdapter(_view.Context, (IMvxAndroidBindingContext)this.BindingContext, this);

                _listView.SetSelectionFromTop(index, top);
            };          

            refreshAnimatingIcon = _view.FindViewById<ImageView>(Resource.Id.selected_menu_navigate_home_holder);
            refreshAnimatingIcon.Click += RefreshContent;

            _gestureDetector = new GestureDetector(Activity, new MyGestureDetector());

            menuHeaderTextView = _view.FindViewById<TextView>(Resource.Id.titleMenu);
            menuHeaderTextView.SetOnTouchListener(this);

            var fontService = MvvmCross.Platform.Mvx.Resolve<IFontService>();
            fontService.SetFont(menuHeaderTextView, fontService.RegularFont);

            return _view;
        }

        public bool OnTouch(View v, MotionEvent e)
        {
            if (v.Id == menuHeaderTextView.Id)
            {
                // Returning true for the header consumes the whole touch sequence, so the detector
                // receives every event of a gesture.
                _gestureDetector.OnTouchEvent(e);
                return true;
            }
            else
            {
                return false;
            }
        }

        public bool IsRefreshing
        {
            get => _isRefreshing;
            set => _isRefreshing = value;
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            // Both subscriptions are disposed here. The refresh token is otherwise
            // released in RefreshComplete.
            if (_token != null)
            {
                _token.Dispose();
                _token = null;
            }
            if (_refreshCompleteToken != null)
            {
                _refreshCompleteToken.Dispose();
                _refreshCompleteToken = null;
            }
        }

        private void DeliveryAction(LocationEntrySelectedMessage message)
        {
            LoggerHelper.Trace("### DeliveryAction - Received LocationEntrySelectedMessage");

            if (_refreshAction == null)
            {
                return;
            }

            // A sender that is not a MenuItemViewModel becomes null, which selects the default
            // location.
            var viewModel = message.Sender as MenuItemViewModel;

            _refreshAction.Invoke(viewModel);
        }

        private void SpinRefreshButton()
        {
            // Each call starts a full turn, and the end handler below chains another turn while
            // refreshing.
            Animation c = AnimationUtils.LoadAnimation(_view.Context, Resource.Animation.rotate360);
            refreshAnimatingIcon.ClearAnimation();
            refreshAnimatingIcon.StartAnimation(c);
            refreshAnimatingIcon.SetImageResource(Resource.Drawable.ic_refresh_line_flip2);
            // When the flag is cleared, the current turn still finishes, and then the idle icon is
            // shown.
            refreshAnimatingIcon.Animation.AnimationEnd += (sender, e) =>
            {
                if (IsRefreshing)
                {
                    SpinRefreshButton();
                }
                else
                {
                    refreshAnimatingIcon.SetImageResource(Resource.Drawable.ic_refresh_line_flip1);
                }
            };
        }

        private void RefreshContent(object sender, EventArgs e)
        {
            // Ignores taps while a refresh is running, so only one update subscription is made.
            if (IsRefreshing)
                return;

            IsRefreshing = true;
            SpinRefreshButton();
            LoggerHelper.Trace("Refreshing left menu started...");

            var messenger = MvvmCross.Platform.Mvx.Resolve<IMvxMessenger>();
            // The refresh ends only when some other code publishes LocationsUpdateMessage.
            _refreshCompleteToken = messenger.SubscribeOnMainThread<LocationsUpdateMessage>(RefreshComplete);
        }

        private void RefreshComplete(LocationsUpdateMessage message)
        {
            var viewModel = message.Sender as MenuItemViewModel;

            _refreshAction.Invoke(viewModel);

            // The icon keeps spinning for 1000 ms after the menu is rebuilt, then stops at the end
            // of its current turn.
            View.PostDelayed(() =>
            {
                IsRefreshing = false;
                LoggerHelper.Trace("Location Refreshing Complete!");

                var messenger = MvvmCross.Platform.Mvx.Resolve<IMvxMessenger>();
                if (_refreshCompleteToken != null)
                {
                    // The token is not cleared here, so OnDestroy still disposes it.
                    messenger.Unsubscribe<LocationsUpdateMessage>(_refreshCompleteToken);
                }
            }, 1000);
        }
    }
}
