/*
 * Request, derived from AuthorisationTokenBase, carrying a user id and one SettingsUserData
 * key/value entry.
 */
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.App
{
    public class UpdateZoneOrderDataRequest : AuthorisationTokenBase
    {
        public UpdateZoneOrderDataRequest() { }

        public string UserId { get; set; }
        public SettingsUserData UserData { get; set; }
    }
}
