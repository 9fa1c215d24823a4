/*
 * Resets the stored current location ID to "0" whenever location data is updated, listening on the
 * main thread through the messenger it is given.
 */
using MvvmCross.Plugins.Messenger;
using Lantalia.App.Core.Messages;
using Lantalia.App.Core.Services;
using Lantalia.App.Droid.Services;


namespace Lantalia.App.Droid.Views.StateManagement
{
    public class StateClearer
    {
        /// <summary>
        /// Kept so the subscription stays tied to this instance.
        /// </summary>
        private readonly MvxSubscriptionToken _token;

        public StateClearer(IMvxMessenger messenger)
        {
            _token = messenger.SubscribeOnMainThread<LocationDataUpdateMessage>(OnLocationDataUpdate);
        }

        void OnLocationDataUpdate(LocationDataUpdateMessage message)
        {
            var _locationSettings = MvvmCross.Platform.Mvx.Resolve<ILocationSettings>();
            _locationSettings.CurrentLocationID = "0";
        }
    }
}
