/*
 * Settings request, derived from AuthorisationTokenBase, that carries a location id and a user id.
 */
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.App
{
    public class SettingsBaseRequest : AuthorisationTokenBase
	{
        public SettingsBaseRequest() { }

        public string LocationId { get; set; }

        public string UserId { get; set; }
	}
}
