/*
 * A root layout that, on its first layout pass, finds two touch-capturing overlay frames and
 * subscribes to navigation messages. Every navigation message marks the modal registered as
 * IFragmentPresent as closed, and any failure is reported to the analytics service. The Blocking
 * setter forwards to the main overlay so callers can stop touches from reaching the page.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using static Lantalia.App.Core.Messages.ViewUpdateMessages;
using Lantalia.App.Droid.Views;

namespace Lantalia.App.Droid.Views
{
    public class MainPageLayout : RelativeLayout
    {
        bool _initOnce;
        IMvxMessenger _messenger;
        MvvmCross.Plugins.Messenger.MvxSubscriptionToken _navigationToken;
        private TouchCaptureOverlayLayout _overlayFrame;
        private TouchCaptureOverlayLayout _mainOverlayFrame;

        public MainPageLayout(Context context) : base(context)
        {

        }

        public MainPageLayout(Context context, IAttributeSet attrs) : base(context, attrs)
        {

        }

        public MainPageLayout(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
        {

        }

        protected MainPageLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Write-only. Before the first layout the main overlay is still null, so a value set then
        /// is dropped, not kept for later.
        /// </summary>
        public bool Blocking
        {
            set
            {
                if (_mainOverlayFrame != null)
                {
                    _mainOverlayFrame.Blocking = value;
                }
            }
        }

        public void UpdateModalStatus(bool status)
        {
            // The shared IFragmentPresent instance is resolved on each call, so the flag is set on
            // whatever the container currently returns.
            var currentView = Mvx.Resolve<IFragmentPresent>();
            currentView.isOpen = status;
        }

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            base.OnLayout(changed, l, t, r, b);

            // OnLayout runs on every layout pass; this flag limits the lookup and subscription to
            // the first pass.
            if (_initOnce)
            {
                return;
            }

            _mainOverlayFrame = FindViewById<TouchCaptureOverlayLayout>(Resource.Id.mainOverlayFrame);
            _overlayFrame = FindViewById<TouchCaptureOverlayLayout>(Resource.Id.overlayFrame);

            _messenger = Mvx.Resolve<IMvxMessenger>();
            // The secondary overlay starts out passing touches through.
            _overlayFrame.Blocking = false;

            if (_navigationToken != null)
            {
                _navigationToken.Dispose();
                _navigationToken = null;
            }

            // Delivered on the main thread. The token is kept because disposing it ends the
            // subscription.
            _navigationToken = _messenger.SubscribeOnMainThread<ViewNavigationMessage>((message) =>
            {
                try
                {
                    UpdateModalStatus(false);
                }
                catch (Exception ex)
                {
                    Mvx.Resolve<Honeywell.AppAnalyticsService.IAppAnalyticsService>()
                         .TrackException(ex);
                }
            });

            _initOnce = true;
        }

        protected override void JavaFinalize()
        {
            if (_navigationToken != null)
            {
                _navigationToken.Dispose();
                _navigationToken = null;
            }

            // Leaves the shared modal flag closed when this layout is collected.
            UpdateModalStatus(false);

            base.JavaFinalize();
        }
    }
}
