/*
 * Keeps one manager, created on first read of Instance, that forwards network activity changes as
 * messages on the MvvmCross messenger, and does so only where no IIsAndroidService is registered.
 */
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using Lantalia.App.Core.Messages;
using Lantalia.App.Core.Services;

namespace Lantalia.App.Core
{
    public class NetworkActivityIndicatorManager
    {
		/// <summary>
		/// Resolved when the single instance is built, so the messenger must be registered before
		/// Instance is first read.
		/// </summary>
		readonly IMvxMessenger _mvxMessenger = Mvx.Resolve<IMvxMessenger>();
        protected static NetworkActivityIndicatorManager LocalInstance;

        private NetworkActivityIndicatorManager()
        { }

        public static NetworkActivityIndicatorManager Instance
        {
            get
            {
                return LocalInstance ?? (LocalInstance = new NetworkActivityIndicatorManager());
            }
        }

		public void ShowiOSNetworkActivity (object sender, bool incrementing = true, bool reset = false)
		{
			if (!Mvx.CanResolve<IIsAndroidService>())
			{
				_mvxMessenger.Publish(new NetworkActivityMessage(sender, incrementing, reset));
			}
		}
    }
}
