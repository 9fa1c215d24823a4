using System.Threading.Tasks;

namespace Lantalia.App.Core.Services
{
    public interface IBackgroundAuthenticationService
    {
        /// <summary>
        /// This returns whether the refresh succeeded. It can optionally trigger a location update
        /// afterwards.
        /// </summary>
        Task<bool> BackgroundRefreshAccessToken(string refreshToken, bool callLocationUpdate = false);
    }
}
