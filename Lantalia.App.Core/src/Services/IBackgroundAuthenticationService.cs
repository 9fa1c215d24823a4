using System.Threading.Tasks;
using Honeywell.DataServices.Tc.Facade.Models.Authorisation.Response;

namespace Lantalia.App.Core.Services
{
    public interface IBackgroundAuthenticationService
    {
        /// <summary>
        /// This returns whether the refresh succeeded. It can optionally trigger a location update
        /// afterwards.
        /// </summary>
        Task<bool> BackgroundRefreshAccessToken(string refreshToken, bool callLocationUpdate = false);

        /// <summary>
        /// Signs in to the current location's security system; on success the session is kept in
        /// memory and the credentials in the local store.
        /// </summary>
        Task<ResponseData<AuthenticationResponse>> BackgroundCreateSecuritySession(string username, string password, string languageId, string park);

        /// <summary>
        /// Signs in again with the stored credentials and access token of the current location.
        /// </summary>
        Task<ResponseData<AuthenticationResponse>> BackgroundRefreshSecuritySession(string username, string password, string languageId, string park, string accessToken);

        /// <summary>
        /// Ends the current location's security session.
        /// </summary>
        Task SecurityLogout();
    }
}
