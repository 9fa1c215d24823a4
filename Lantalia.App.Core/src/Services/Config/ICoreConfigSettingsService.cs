using Lantalia.App.Core.Config;

namespace Lantalia.App.Core.Services.Config
{
    public interface ICoreConfigSettingsService : IPersistentSettings
    {
        /// <summary>
        /// Access token and user id for the signed-in session, kept with the persistent settings.
        /// </summary>
        string AccessTokenInMemory { get; set; }

        string UserId { get; set; }

        /// <summary>
        /// The security session of the current location: its access token, user and panel.
        /// </summary>
        string CurrentLocationSecurityAccessTokenInMemory { get; set; }

        string CurrentLocationSecurityUserId { get; set; }

        string CurrentLocationSecurityPanelSerial { get; set; }
    }
}
