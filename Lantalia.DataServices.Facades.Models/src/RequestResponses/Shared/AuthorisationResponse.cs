/*
 * Returns the signed-in user's names, user type and a nullable flag for acceptance of the latest
 * EULA.
 */
using Lantalia.DataServices.Facades.Models.Enums.BoilerPortal;
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.Shared
{
    public class AuthorisationResponse : AuthorisationTokenBase
    {
        /// <summary>
        /// Hides the inherited UserId, so a base-typed reference reads a different property.
        /// </summary>
        public string UserId { get; set; }
        public string DisplayName { get; set; }
        public string UserName { get; set; }
        public bool? LatestEulaAccepted { get; set; }
        public UserType UserType { get; set; }
    }
}
