/*
 * A blocking screen shown while there is no network connection; it closes itself once the
 * connection returns. Two paths lead to closing. One is a messenger subscription to
 * NetworkConnectionIsUpMessage made in OnCreate. The other is a thread-pool timer, started on each
 * resume, that polls INetworkConnectionCheck. Both paths end in RemoveWarningView, which finishes
 * the activity on the UI thread. The timer is disposed on pause, on destroy, or once a connection
 * is seen, while the subscription token is released only in OnDestroy.
 */
using System.Threading;
using Android.Content.PM;
using Android.OS;
using Android.Widget;
using MvvmCross.Droid.Views;
using MvvmCross.Plugins.Messenger;
using Lantalia.App.Core.Helpers;
using Lantalia.App.Core.Messages;
using Lantalia.App.Core.ViewModels;
using MvvmCross.Platform;
using NetworkConnection.Interfaces;
using Android.App;

namespace Lantalia.App.Droid.Views
{
    [Activity(ScreenOrientation = ScreenOrientation.Portrait)]
    public partial class ErrorGlobalNoInternetConnectionView : MvxActivity
    {
        private IMvxMessenger _messenger;
        private MvxSubscriptionToken _connectionToken;
        /// <summary>
        /// Null whenever the activity is paused, is destroyed, or has found a connection. Otherwise
        /// it calls CheckConnectionStatus on a thread-pool thread.
        /// </summary>
        private Timer _retryTimer;
        private INetworkConnectionCheck _networkConnection;

        /// <summary>
        /// Runs on the timer's thread. While offline it returns without doing anything. Once
        /// connected, it disposes the timer so polling ends, then closes the screen.
        /// </summary>
        public void CheckConnectionStatus()
        {
            if (!_networkConnection.IsNetworkConnected()) return;

            _retryTimer?.Dispose();
            _retryTimer = null;
            RemoveWarningView(null);
        }

        /// <summary>
        /// The connection is back: the blocker closes (on the UI thread, as the timer calls in
        /// from the thread pool).
        /// </summary>
        private void RemoveWarningView(NetworkConnectionIsUpMessage message)
        {
            RunOnUiThread(Finish);
        }

        public override void OnBackPressed()
        {
            LoggerHelper.Trace("ConnectionStatusView.OnBackPressed Start");
            // Back sends the whole task to the background instead of finishing this activity, so
            // the blocker is still showing when the app returns.
            MoveTaskToBack(true);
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

        protected override void OnPause()
        {
            base.OnPause();
            // These view model flags are static, so they are set on the type rather than on a
            // bound instance.
            ErrorGlobalNoInternetConnectionViewModel.IsVisible = false;
            _retryTimer?.Dispose();
            _retryTimer = null;
        }

        protected override void OnResume()
        {
            base.OnResume();
            ErrorGlobalNoInternetConnectionViewModel.IsVisible = true;
            ErrorGlobalNoInternetConnectionViewModel.IsAboutToBeVisible = false;

            _retryTimer?.Dispose();
            _retryTimer = null;
            // Any earlier timer is disposed first so only one poller runs. Example: resumed at t =
            // 0, the first check runs at 1 s, then at 6 s, 11 s and so on, until a connection is
            // seen or the activity pauses.
            _retryTimer = new Timer(state => { CheckConnectionStatus(); }, this, 1000, 5000);
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.WarningNoInternetConnectionAvailable);

            _messenger = Mvx.Resolve<IMvxMessenger>();
            _connectionToken =
                _messenger.SubscribeOnMainThread<NetworkConnectionIsUpMessage>(RemoveWarningView);
            _networkConnection = Mvx.Resolve<INetworkConnectionCheck>();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            _retryTimer?.Dispose();
            _retryTimer = null;

            if (_connectionToken != null)
            {
                // The messenger is resolved again here. The null-conditional call skips
                // unsubscribing if resolution yields null, but the token is still disposed and
                // cleared.
                Mvx.Resolve<IMvxMessenger>()?.Unsubscribe<NetworkConnectionIsUpMessage>(_connectionToken);
                _connectionToken.Dispose();
                _connectionToken = null;
            }
        }
    }
}
