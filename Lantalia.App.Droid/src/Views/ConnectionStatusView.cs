/*
 * Shows a no-connectivity screen and leaves it once the network is back. OnCreate sets a static
 * isShowing flag, subscribes to NetworkRetryMessage on the main thread, and starts a timer that
 * polls connectivity. Either a retry message or a successful poll executes the view model's
 * CloseView command. OnDestroy clears the flag, the timer and the subscription, and Back sends the
 * whole task to the background instead of leaving the screen.
 */
using Lantalia.App.Core.ViewModels;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using MvvmCross.Binding.Droid.BindingContext;
using Lantalia.App.Core.Helpers;
using Std = System;
using Lantalia.App.Droid.Helpers;
using MvvmCross.Droid.Views;
using MvvmCross.Plugins.Messenger;
using Lantalia.App.Core.Messages;
using System.Threading;
using NetworkConnection.Droid;
using MvvmCross.Platform;

namespace Lantalia.App.Droid.Views
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public class ConnectionStatusView : MvxActivity
    {
        IMvxMessenger _messenger;
        MvxSubscriptionToken _connectionToken;
        Timer _retryTimer;
        NetworkConnectionDroid _networkConnection;

        public ConnectionStatusView()
        {
        }

        protected override void OnStart()
        {
            base.OnStart();
            GoogleAnalyticsHelper.Instance.StartTracker(this);
            Mvx.Resolve<IMvxMessenger>().Publish(new AnalyticsTrackViewMessage(this, "NoConnectivityOpen"));
        }

        protected override void OnStop()
        {
            base.OnStop();
            GoogleAnalyticsHelper.Instance.StopTracker(this);
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            SetContentView(Resource.Layout.view_noconnectivity);

            _messenger = Mvx.Resolve<IMvxMessenger>();
            // The token is kept so OnDestroy can dispose it and end the subscription.
            _connectionToken = _messenger.SubscribeOnMainThread<NetworkRetryMessage>(RemoveWarningView);

            // Static flag on the view model, true for this screen's lifetime and reset in
            // OnDestroy.
            ConnectionStatusViewModel.isShowing = true;

            _networkConnection = new NetworkConnectionDroid(ApplicationContext);
            var progressTimer = new TimerCallback((state) =>
            {
                CheckConnectionStatus();
            });

            // Due time 2000 ms and period 5000 ms, so polls run at about 2 s, 7 s, 12 s and so on.
            // System.Threading.Timer callbacks run on a thread-pool thread, not the UI thread.
            _retryTimer = new Timer(progressTimer, this, 2000, 5000);
        }

        protected override void OnDestroy()
        {
            // The retry timer is disposed once a connection is found, or here when the screen
            // goes away.
            base.OnDestroy();

            if (_retryTimer != null)
            {
                _retryTimer.Dispose();
                _retryTimer = null;
            }

            ConnectionStatusViewModel.isShowing = false;

            if (_connectionToken != null)
            {
                _connectionToken.Dispose();
                _connectionToken = null;
            }
        }

        // Checks if the network is connected and if so, flow on from this connectivity error.
        public void CheckConnectionStatus()
        {
            // Force a check.
            _networkConnection.UpdateConnectivityState();

            // Once connected, the timer is disposed first so no further polls fire, then the
            // screen closes the same way a NetworkRetryMessage would close it.
            if (NetworkConnectionDroid.IsConnected)
            {
                if (_retryTimer != null)
                {
                    _retryTimer.Dispose();
                    _retryTimer = null;
                }

                RemoveWarningView (null);
            }
        }

        void RemoveWarningView(NetworkRetryMessage obj)
        {
			// Assumes DataContext is a ConnectionStatusViewModel. The message argument is unused,
			// so the poll passes null.
			ConnectionStatusViewModel dc = (ConnectionStatusViewModel)DataContext;
			dc.CloseView.Execute (null);
        }

        public override void OnBackPressed()
        {
            Mvx.Trace("ConnectionStatusView.OnBackPressed Start");
            // We need to ensure the back button is disabled - cancelling the OnBackPressed will not work.
            MoveTaskToBack(true);
        }
    }
}
