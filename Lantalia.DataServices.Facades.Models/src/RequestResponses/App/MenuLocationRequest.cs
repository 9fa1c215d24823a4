/*
 * Request, derived from AuthorisationTokenBase, that carries only a user id.
 */
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.App
{
	public class MenuLocationRequest : AuthorisationTokenBase
    {
        public MenuLocationRequest () { }

        public string UserId { get; set; }
	}
}
