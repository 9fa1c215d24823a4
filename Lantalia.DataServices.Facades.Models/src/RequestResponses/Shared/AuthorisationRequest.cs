/*
 * Carries a user name and password for sign-in, together with the inherited token fields.
 */
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.Shared
{
    public class AuthorisationRequest : AuthorisationTokenBase
    {
        public string UserName { get; set; }
        public string Password { get; set; }
    }
}
