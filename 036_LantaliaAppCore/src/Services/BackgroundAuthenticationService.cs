#region

using System.Threading.Tasks;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using LocalDataStore.Interfaces;
using RestSharp.Shim;
using Lantalia.App.Core.Messages;
using Lantalia.App.Core.Services.Config;
using Lantalia.DataServices.Facades.Interfaces;
using Lantalia.DataServices.Facades.Models;
using Lantalia.App.Core;

#endregion

namespace Lantalia.App.Core.Services
{
    internal class BackgroundAuthenticationService : IBackgroundAuthenticationService
    {
        private readonly IAuthorisationFacade _authorisationFacade;
        private readonly Lantalia.App.Core.Services.IAnalyticsService _analyticsService;
        private readonly IMvxMessenger _mvxMessenger;
        private ICoreConfigSettingsService _coreConfigSettings;

        public BackgroundAuthenticationService(IAuthorisationFacade authorisationFacade,
            IAnalyticsService analyticsService, IMvxMessenger mvxMessenger)
        {
            _authorisationFacade = authorisationFacade;
            _analyticsService = analyticsService;
            _mvxMessenger = mvxMessenger;
        }

        /// <summary>
        /// Returns true only when the refresh succeeds; on failure nothing in the store or in
        /// memory is changed.
        /// </summary>
        public async Task<bool> BackgroundRefreshAccessToken(string refreshToken, bool callLocationUpdate = false)
        {
            // The indicator is switched off straight after the call returns, before the result is
            // examined, so it goes off whether the refresh worked or failed.
            NetworkActivityIndicatorManager.Instance.ShowiOSNetworkActivity(this, true);
            var response = await _authorisationFacade.RefreshAccessToken(refreshToken);
            NetworkActivityIndicatorManager.Instance.ShowiOSNetworkActivity(this, false);

            if (response.Status == ResponseStatus.Success)
            {
                // Analytics - Successful Re-Authentication
                _mvxMessenger.Publish(new AnalyticsTrackEventMessage(this, "BackgroundLogin",
                        "Re-AuthenticationSuccess", "", 0));

                // update the tokens with fresh ones from the server both in the local store and in memory
                var localStore = Mvx.Resolve<ILocalDataStore>();
                localStore.UpdateTokens(response.Content.RefreshToken, response.Content.AccessToken);

                // The in-memory values are read back from the store, not from the response, so
                // memory holds what was actually saved, including the user id.
                var credentials = localStore.GetStoredCredentialsOAuth();

                // update config settings in memory from local store
                _coreConfigSettings = Mvx.Resolve<ICoreConfigSettingsService>();
                // The indexers require the "accesstoken" and "userid" keys to be present in the
                // stored credentials.
                _coreConfigSettings.AccessTokenInMemory = credentials["accesstoken"];
                _coreConfigSettings.UserId = credentials["userid"];

                // Only the success path publishes the location update, so listeners never reload
                // on a failed refresh.
                if (callLocationUpdate)
                    _mvxMessenger.Publish(new LocationDataUpdateMessage(this));

                return true;
            }

            _mvxMessenger.Publish(new AnalyticsTrackEventMessage(this, "BackgroundLogin",
                        "Re-AuthenticationFailed", "", 0));
            return false;
        }
    }
}
