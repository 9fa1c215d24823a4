/*
 * Renews and ends sessions without user interaction. BackgroundRefreshAccessToken trades a refresh
 * token for new account tokens, writes them to the local store and copies them into the in-memory
 * config. Both security-session methods go through RequestSecuritySession, which calls the
 * security authorisation facade. On success it sets the session for the current location in memory
 * and in the session manager; create then stores the full credentials, while refresh stores only
 * the new session token. SecurityLogout undoes the in-memory and session-manager part.
 */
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
using Honeywell.DataServices.Tc.Facade.Models.Authorisation.Request;
using Honeywell.DataServices.Tc.Facade.Models.Authorisation.Response;

#endregion

namespace Lantalia.App.Core.Services
{
    internal class BackgroundAuthenticationService : IBackgroundAuthenticationService
    {
        private readonly IAuthorisationFacade _authorisationFacade;
        private readonly Lantalia.App.Core.Services.IAnalyticsService _analyticsService;
        private readonly IMvxMessenger _mvxMessenger;
        /// <summary>
        /// Not injected: each method resolves the config service again and overwrites this field
        /// before using it.
        /// </summary>
        private ICoreConfigSettingsService _coreConfigSettings;

        public BackgroundAuthenticationService(IAuthorisationFacade authorisationFacade,
            IAnalyticsService analyticsService, IMvxMessenger mvxMessenger)
        {
            _authorisationFacade = authorisationFacade;
            _analyticsService = analyticsService;
            _mvxMessenger = mvxMessenger;
        }

        /// <summary>
        /// Returns true only when the refresh succeeds. On failure it publishes a failed-analytics
        /// event and returns false, leaving the stored and in-memory tokens untouched.
        /// </summary>
        public async Task<bool> BackgroundRefreshAccessToken(string refreshToken, bool callLocationUpdate = false)
        {
            // The iOS network activity indicator is shown for the duration of the await and hidden
            // once the response arrives.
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
                // Tokens are written to the store first and then read back, so the in-memory
                // values below are the stored ones; the user id comes from the store, not from
                // this response.
                localStore.UpdateTokens(response.Content.RefreshToken, response.Content.AccessToken);

                var credentials = localStore.GetStoredCredentialsOAuth();

                // update config settings in memory from local store
                _coreConfigSettings = Mvx.Resolve<ICoreConfigSettingsService>();
                _coreConfigSettings.AccessTokenInMemory = credentials["accesstoken"];
                _coreConfigSettings.UserId = credentials["userid"];

                // Only when the caller asks does a LocationDataUpdateMessage go out, after the new
                // tokens are in place.
                if (callLocationUpdate)
                    _mvxMessenger.Publish(new LocationDataUpdateMessage(this));

                return true;
            }

            _mvxMessenger.Publish(new AnalyticsTrackEventMessage(this, "BackgroundLogin",
                        "Re-AuthenticationFailed", "", 0));
            return false;
        }

        /// <summary>
        /// Starts a security session with no access token. On success, RequestSecuritySession has
        /// already set the in-memory state, and the full credential set is then stored for the
        /// current location.
        /// </summary>
        public async Task<ResponseData<AuthenticationResponse>> BackgroundCreateSecuritySession(string username, string password, string languageId, string park)
        {
            var response = await RequestSecuritySession(username, password, languageId, park, null);

            if (response.Status == ResponseStatus.Success)
            {
                var session = response.Content;
                // The null-conditional passes a null panel code through when the session has no
                // panel, instead of throwing.
                Mvx.Resolve<Jallavik.LocalDataStore.ILocalDataStore>().StoreUserSecurityCredentials(
                    Mvx.Resolve<ILocationSettings>().CurrentLocationID, session.UserID.ToString(), username, string.Empty,
                    password, languageId, park, session.Panel?.Code, session.SessionToken);
            }

            return response;
        }

        /// <summary>
        /// Same request, but carrying an existing access token; on success only the stored session
        /// token for the current location is updated.
        /// </summary>
        public async Task<ResponseData<AuthenticationResponse>> BackgroundRefreshSecuritySession(string username, string password, string languageId, string park, string accessToken)
        {
            var response = await RequestSecuritySession(username, password, languageId, park, accessToken);

            if (response.Status == ResponseStatus.Success)
            {
                Mvx.Resolve<Jallavik.LocalDataStore.ILocalDataStore>().UpdateUserSecurityDetails(
                    Mvx.Resolve<ILocationSettings>().CurrentLocationID, response.Content.SessionToken);
            }

            return response;
        }

        /// <summary>
        /// Synchronous. It removes the current location's session from the session manager, nulls
        /// the three in-memory security fields that RequestSecuritySession sets, then returns a
        /// completed task.
        /// </summary>
        public Task SecurityLogout()
        {
            SecuritySessionManagerService.Instance.InvalidateSession(Mvx.Resolve<ILocationSettings>().CurrentLocationID);

            _coreConfigSettings = Mvx.Resolve<ICoreConfigSettingsService>();
            _coreConfigSettings.CurrentLocationSecurityAccessTokenInMemory = null;
            _coreConfigSettings.CurrentLocationSecurityUserId = null;
            _coreConfigSettings.CurrentLocationSecurityPanelSerial = null;

            return Task.CompletedTask;
        }

        /// <summary>
        /// On success the session becomes the current location's: its token, user and panel are kept
        /// in memory and by the session manager.
        /// </summary>
        private async Task<ResponseData<AuthenticationResponse>> RequestSecuritySession(string username, string password, string languageId, string park, string accessToken)
        {
            // A failed facade call comes back to the caller only through the response status;
            // nothing is stored or published here on failure.
            NetworkActivityIndicatorManager.Instance.ShowiOSNetworkActivity(this, true);
            var response = await Mvx.Resolve<ISecurityAuthorisationFacade>().GetRefreshAndAccessTokensFromCredentials(new AuthorisationRequest
            {
                UserName = username,
                Password = password,
                LanguageId = languageId,
                Park = park,
                AccessToken = accessToken
            });
            NetworkActivityIndicatorManager.Instance.ShowiOSNetworkActivity(this, false);

            if (response.Status == ResponseStatus.Success)
            {
                var session = response.Content;
                _coreConfigSettings = Mvx.Resolve<ICoreConfigSettingsService>();
                _coreConfigSettings.CurrentLocationSecurityAccessTokenInMemory = session.SessionToken;
                _coreConfigSettings.CurrentLocationSecurityUserId = session.UserID.ToString();
                _coreConfigSettings.CurrentLocationSecurityPanelSerial = session.Panel?.Code;
                // The session manager keys the token by the current location id, the same key
                // SecurityLogout uses to invalidate it.
                SecuritySessionManagerService.Instance.AddLocationSecurityToken(
                    Mvx.Resolve<ILocationSettings>().CurrentLocationID, session.SessionToken);
            }

            return response;
        }
    }
}
