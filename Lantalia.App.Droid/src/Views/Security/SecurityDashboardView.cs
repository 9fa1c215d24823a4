/*
 * Builds the security dashboard fragment. It inflates a bound layout, attaches binding-aware
 * adapters to a status grid and a camera grid, and wires up a pull-to-refresh control, a feed
 * button that belongs to the activity, and fonts. A pull-to-refresh subscribes for one
 * camera-update message and runs the view model's reload command; when the message arrives, the
 * spinner stops and that subscription is dropped. A separate messenger subscription lasts for the
 * fragment's lifetime and passes camera-capture start requests to the application object. Resume
 * and pause switch the view model's visibility flag.
 */
using System;

using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.SwipeRefreshLayout.Widget;

using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;
using MvvmCross.Droid.Support.V4;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;

using Lantalia.App.Core.ViewModels.Security;
using Lantalia.App.Droid.Services;
using Lantalia.App.Core.Messages;
using Lantalia.App.Core.Services;
using static Lantalia.App.Core.Messages.ViewUpdateMessages;

namespace Lantalia.App.Droid.Views.Security
{
    public class SecurityDashboardView : MvxFragment<SecurityDashboardViewModel>
    {
        /// <summary>
        /// Token for the camera-update subscription made on each refresh; RefreshContent sets it
        /// and CameraUpdateComplete releases it.
        /// </summary>
        MvxSubscriptionToken _refreshCompleteToken;
        MvxSubscriptionToken _startCameraCaptureServiceToken;
        protected IMvxMessenger Messenger { get; set; }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            // Inflated with no parent, so the returned view is what the fragment hosts; the grids
            // and the swipe layout below are found inside it.
            var ignore = this.BindingInflate(Resource.Layout.securitydashboardview_view, null);

            var statusGrid = ignore.FindViewById<MvxGridView>(Resource.Id.dashboardBindingSecurityGridView);
            // Both adapters use the fragment's binding context, cast to its Android form, so grid
            // items bind against the same view model data.
            statusGrid.Adapter = new SystemStatusGridAdapter(Activity, (IMvxAndroidBindingContext)BindingContext);

            var camerasGrid = ignore.FindViewById<MvxGridView>(Resource.Id.dashboardBindingCameraGridView);
            camerasGrid.Adapter = new CameraGridAdapter(Activity, (IMvxAndroidBindingContext)BindingContext);

            Messenger = Mvx.Resolve<IMvxMessenger>();
            // Subscribed here and released only in OnDestroy, so capture requests are handled for
            // as long as the fragment exists, not only while it is visible.
            _startCameraCaptureServiceToken = Messenger.Subscribe<StartCameraCaptureServiceMessage>(StartCameraCaptureService);

            camerasSwipeRefresh = ignore.FindViewById<SwipeRefreshLayout>(Resource.Id.camera_swipeRefreshLayout);
            camerasSwipeRefresh.Refresh += RefreshContent;
            // The spinner travels from the top edge to 80 dp down, with the 80 converted to screen
            // pixels through the display metrics; false turns off spinner scaling.
            camerasSwipeRefresh.SetProgressViewOffset(false, 0, (int)Android.Util.TypedValue.ApplyDimension(Android.Util.ComplexUnitType.Dip, 80, Resources.DisplayMetrics));

            _onClick = (sender, args) => { ViewModel.ShowActivityFeedView(); };
            // The feed button lives in the activity layout, not in this fragment, so it is looked
            // up from the activity and may be absent.
            _feedButton = Activity.FindViewById<ImageView>(Resource.Id.share_security_activityFeedImage);
            if (_feedButton != null)
            {
                _feedButton.Click += _onClick;
                _feedButton.Visibility = ViewStates.Visible;
            }

            var fontService = Mvx.Resolve<IFontService>();
            fontService.SetFont(ignore.FindViewById<TextView>(Resource.Id.dashboardBindingSecurityGridViewTitle), fontService.RegularFont);
            fontService.SetFont(ignore.FindViewById<TextView>(Resource.Id.dashboardBindingCameraGridViewTitle), fontService.RegularFont);
            fontService.SetFont(ignore.FindViewById<TextView>(Resource.Id.dashboardBindingCameraGridViewMore), fontService.RegularFont);
            (Activity as LeftMenuView).AddRightMenuFragment();

            // In demo mode the activity feed is asked to load right away, with this fragment as
            // the message sender.
            if (Mvx.Resolve<IDemoDetectorService>().IsDemoActive())
                Messenger.Publish(new LoadSecurityActivityFeedMessage(this));


            return ignore;
        }

        #region Activity Feed
        EventHandler _onClick;
        ImageView _feedButton;
        #endregion

        #region Cameras

        SwipeRefreshLayout camerasSwipeRefresh;

        #endregion

        public override void OnResume()
        {
            base.OnResume();
            // Set here and cleared in OnPause, so the view model knows whether the dashboard is on
            // screen.
            ViewModel.IsVisible = true;
        }

        public override void OnPause()
        {
            base.OnPause();
            ViewModel.IsVisible = false;
        }
        public override void OnDestroy()
        {
            // The token is null only if OnCreateView never ran, and in that case Messenger is
            // unset as well.
            if (_startCameraCaptureServiceToken != null)
            {
                Messenger.Unsubscribe<StartCameraCaptureServiceMessage>(_startCameraCaptureServiceToken);
            }

            base.OnDestroy();
        }

        #region Cameras

        void RefreshContent(object sender, EventArgs args)
        {
            // Subscribed on the main thread because the handler changes the swipe layout; the
            // update that answers this reload ends the spinner.
            _refreshCompleteToken = Messenger.SubscribeOnMainThread<CamerasUpdateMessage>(CameraUpdateComplete);
            this.ViewModel.ReloadCommand.Execute();
        }

        void CameraUpdateComplete(CamerasUpdateMessage message)
        {
            // Any camera-update message ends the refresh, whether or not this reload produced it.
            camerasSwipeRefresh.Refreshing = false;
            if (_refreshCompleteToken != null)
            {
                Messenger.Unsubscribe<CamerasUpdateMessage>(_refreshCompleteToken);
            }
        }

        #endregion

        private void StartCameraCaptureService(StartCameraCaptureServiceMessage message)
        {
            // The serial id of the camera to capture from is passed unchanged to the
            // application-wide capture service.
            LantaliaApplication.GetInstance().StartCameraCaptureService(message.CapturingCameraSerialId);
        }
    }
}
