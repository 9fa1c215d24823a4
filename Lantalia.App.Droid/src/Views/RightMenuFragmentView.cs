/*
 * Hosts the right-hand menu's activity feed as one cached fragment. A RightMenuAdapter over the
 * binding context fills the list, which asks for the next page when scrolled to its end. The list
 * is rebuilt when a LocationEntrySelectedMessage arrives or a user refresh completes. Tapping the
 * refresh icon sets _isRefreshing, starts a self-repeating spin and subscribes to
 * ActivityFeedUpdateMessage. RefreshComplete then clears the flag, which stops the spin, and drops
 * that subscription. Touches on the header title go to a gesture detector.
 */
using System;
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
using MvvmCross.Platform;
using MvvmCross.Platform.IoC;

namespace Lantalia.App.Droid.Views
{
    [MvxUnconventional]
    [Register("lantalia.app.droid.views.RightMenuFragmentView")]
    public class RightMenuFragmentView : MvxFragment<RightMenuViewModel>, View.IOnTouchListener
    {
        /// <summary>
        /// Static, so every NewInstance call after the first returns this same fragment object.
        /// </summary>
        static RightMenuFragmentView _instance;

        /// <summary>
        /// Location-selection subscription: created in OnCreate and disposed in OnDestroy.
        /// </summary>
        MvxSubscriptionToken _token;
        /// <summary>
        /// Taken anew on each refresh tap and unsubscribed from RefreshComplete.
        /// </summary>
        MvxSubscriptionToken _refreshCompleteToken;
        MvxListView _listView;
        /// <summary>
        /// Assigned in OnCreateView; until then DeliveryAction ignores incoming messages.
        /// </summary>
        Action<Core.ViewModels.MenuItemViewModel> _refreshAction;
        ImageView refreshAnimatingIcon;
        TextView activityFeedTitleText;
        GestureDetector _gestureDetector;
        View _view;

        /// <summary>
        /// True from a refresh tap until RefreshComplete clears it. It blocks overlapping refreshes
        /// and keeps the icon spinning.
        /// </summary>
        private bool _isRefreshing;

        public static RightMenuFragmentView NewInstance() => _instance ?? (_instance = new RightMenuFragmentView());

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            var messenger = Mvx.Resolve<IMvxMessenger>();
            // Delivery is on the main thread, so DeliveryAction can rebuild the list adapter
            // directly.
            _token = messenger.SubscribeOnMainThread<LocationEntrySelectedMessage>(DeliveryAction);
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            if (_token != null)
            {
                _token.Dispose();
                _token = null;
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            _view = this.BindingInflate(Resource.Layout.RightMenuFragmentView, null);

            _listView = _view.FindViewById<MvxListView>(Resource.Id.leftMenuMenuList);
            _listView.ChoiceMode = ChoiceMode.Single;
            _listView.Adapter = new RightMenuAdapter(Activity, (IMvxAndroidBindingContext)BindingContext);
            _listView.Scroll += (sender, e) =>
            {
                // This fires once the last item is on screen. With 20 items and 8 visible, 20 - 8
                // = 12, so a page is requested once FirstVisibleItem reaches 12. The count check
                // stops an empty list (0 - 0 <= 0) from requesting pages.
                if (e.TotalItemCount > 0 && e.TotalItemCount - e.VisibleItemCount <= e.FirstVisibleItem)
                {
                    ViewModel.LoadNextPage();
                }
            };

            // Marks the given menu item as current when there is one. It then replaces the adapter
            // with a new instance, so the list reads the bound items again from scratch.
            _refreshAction = (viewModel) =>
            {
                if (viewModel != null) viewModel.Current = true;
                _listView.Adapter = new RightMenuAdapter(Activity, (IMvxAndroidBindingContext)BindingContext);
            };

            refreshAnimatingIcon = _view.FindViewById<ImageView>(Resource.Id.rightMenuHeaderActivityFeedRefresh);
            refreshAnimatingIcon.Click += RefreshContent;
            activityFeedTitleText = _view.FindViewById<TextView>(Resource.Id.rightMenuHeaderAddress);

            var activityFeedIconText = _view.FindViewById<TextView>(Resource.Id.rightMenuHeaderActivityFeedIconText);

            // OnTouch forwards touch events on the title text to this detector.
            _gestureDetector = new GestureDetector(this.Activity, new MyGestureDetector());
            activityFeedTitleText.SetOnTouchListener(this);

            var fontService = Mvx.Resolve<IFontService>();
            fontService.SetFont(activityFeedTitleText, fontService.SemiBoldFont);
            fontService.SetFont(activityFeedIconText, fontService.SemiBoldFont);

            return _view;
        }

        /// <summary>
        /// Every touch on the title is handed to the detector and consumed by returning true.
        /// Touches on other views return false so normal handling continues.
        /// </summary>
        public bool OnTouch(View v, MotionEvent e)
        {
            if (v.Id == activityFeedTitleText.Id)
            {
                _gestureDetector.OnTouchEvent(e);
                return true;
            }
            return false;
        }

        public override void OnResume()
        {
            base.OnResume();
            ViewModel.IsVisible = true;
        }

        public override void OnPause()
        {
            base.OnPause();
            ViewModel.IsVisible = false;
        }

        private void DeliveryAction(LocationEntrySelectedMessage message)
        {
            LoggerHelper.Trace(
                $"### DeliveryAction - Received LocationEntrySelectedMessage");
            if (_refreshAction == null) return;
            // The sender is cast with as, so a sender of another type becomes null. The adapter is
            // still rebuilt, but no item is marked current.
            _refreshAction(message.Sender as MenuItemViewModel);
        }

        /// <summary>
        /// Each pass loads the rotate animation afresh and shows the active icon. When the
        /// animation ends, it starts another pass while _isRefreshing is still true, or restores
        /// the normal icon. The spin therefore stops at the end of the turn during which the flag
        /// was cleared.
        /// </summary>
        private void SpinRefreshButton()
        {
            var animation = AnimationUtils.LoadAnimation(_view.Context, Resource.Animation.rightmenu_rotate);
            refreshAnimatingIcon.ClearAnimation();
            refreshAnimatingIcon.StartAnimation(animation);
            refreshAnimatingIcon.SetImageResource(Resource.Drawable.RefreshiconActive);
            // The handler is attached to the animation just started on the icon.
            refreshAnimatingIcon.Animation.AnimationEnd += (sender, e) =>
            {
                if (_isRefreshing)
                    SpinRefreshButton();
                else
                    refreshAnimatingIcon.SetImageResource(Resource.Drawable.RefreshiconNormal);
            };
        }

        private void RefreshContent(object sender, EventArgs e)
        {
            // Taps during a refresh are ignored, so only one subscription and one spin loop exist
            // at a time.
            if (_isRefreshing) return;

            _isRefreshing = true;
            SpinRefreshButton();
            LoggerHelper.Trace($"Refreshing left menu started...");
            var messenger = Mvx.Resolve<IMvxMessenger>();
            // The subscription starts only here, so RefreshComplete runs only for feed updates
            // that arrive after a refresh tap.
            _refreshCompleteToken =
                messenger.SubscribeOnMainThread<ActivityFeedUpdateMessage>(RefreshComplete);
        }

        private void RefreshComplete(ActivityFeedUpdateMessage message)
        {
            var messenger = Mvx.Resolve<IMvxMessenger>();
            // A real refresh rebuilds the list at once but keeps _isRefreshing set for another
            // 1000 ms, so the icon can finish its turn. A fake refresh stops the animation and
            // resets the icon immediately.
            if (!message.FakeRefresh)
            {
                var menuViewModel = message.Sender as MenuItemViewModel;
                _refreshAction(menuViewModel);
                _view.PostDelayed(() =>
                {
                    _isRefreshing = false;
                    LoggerHelper.Trace($"Location Refreshing Complete!");
                    if (_refreshCompleteToken != null)
                        messenger.Unsubscribe<ActivityFeedUpdateMessage>(_refreshCompleteToken);
                }, 1000);
            }
            else
            {
                refreshAnimatingIcon.ClearAnimation();
                refreshAnimatingIcon.SetImageResource(Resource.Drawable.RefreshiconNormal);
                _isRefreshing = false;
                LoggerHelper.Trace($"Location Refreshing not Executed!");
                if (_refreshCompleteToken != null)
                    messenger.Unsubscribe<ActivityFeedUpdateMessage>(_refreshCompleteToken);
            }
        }
    }
}
