using Android.Content;
using Android.Net;
using MvvmCross.Platform;
using MvvmCross.Platform.Droid.Platform;
using MvvmCross.Platform.Platform;
using MvvmCross.Plugins.Messenger;
using Lantalia.App.Core.Messages;
using Lantalia.App.Core.Services;
using Lantalia.App.Core.ViewModels;

namespace Lantalia.App.Droid.Receivers
{
    /// <summary>
    /// Network state receiver.
    /// </summary>
    [BroadcastReceiver]
    public class NetworkStateReceiver : BroadcastReceiver
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Lantalia.App.Droid.Receivers.NetworkStateReceiver"/> class.
        /// </summary>
        public NetworkStateReceiver()
        {
        }

        /// <summary>
        /// HandleInternetConnectionDisplay reads this field, so it relies on OnReceive having
        /// stored an intent first.
        /// </summary>
        private Intent _intent;

        /// <Docs>The Context in which the receiver is running.</Docs>
        /// <param name="context">Context.</param>
        /// <summary>
        /// This method is called when the BroadcastReceiver is receiving an Intent
        /// broadcast.
        /// </summary>
        public override void OnReceive(Context context, Intent intent)
        {
			MvxTrace.Trace("Network connectivity change");

            _intent = intent;
            // Broadcasts that carry no extras are ignored.
            if (_intent.Extras != null)
            {
                HandleInternetConnectionDisplay();
            }
        }

        /// <summary>
        /// Handles the internet connection display.
        /// </summary>
        public void HandleInternetConnectionDisplay()
        {
            // When the extra is absent, netInfo is null and nothing is published.
            var netInfo = (NetworkInfo)_intent.Extras.Get(ConnectivityManager.ExtraNetworkInfo);

            if (netInfo != null)
            {
	            MvxTrace.Trace(this.Class.Name +
	                           " Reported connectivity status is " +
	                           netInfo.GetState() +
	                           " to " +
	                           netInfo.TypeName +
	                           " on the " +
	                           netInfo.ExtraInfo +
	                           " network");
                // Only Disconnected publishes the no-connection message. Any other state publishes
                // a retry, and only while the connection status view is showing.
                if (Equals(netInfo.GetState(), NetworkInfo.State.Disconnected))
                {
                    Mvx.Resolve<IMvxMessenger>().Publish(new NoNetworkConnectionMessage(this));
                }
                else if (ConnectionStatusViewModel.isShowing)
                {
                    Mvx.Resolve<IMvxMessenger>().Publish(new NetworkRetryMessage(this));
                }
	            
            }
        }
    }
}
