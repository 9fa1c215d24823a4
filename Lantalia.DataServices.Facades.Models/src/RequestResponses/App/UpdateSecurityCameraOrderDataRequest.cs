using Honeywell.DataServices.Common.Facades.Models;
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.App
{
    /// <summary>
    /// The whole user data object is sent, so fields left unset can overwrite stored values.
    /// </summary>
    public class UpdateSecurityCameraOrderDataRequest : AuthorisationTokenBase
    {
        /// <summary>
        /// The user id
        /// </summary>
        public string UserId { get; set; }

        /// <summary>
        /// The user data on the server side
        /// </summary>
        public SettingsUserData UserData { get; set; }
    }
}
