/*
 * Authorisation request that adds user name and password to the inherited token fields.
 */
using Honeywell.DataServices.Common.Facades.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.Shared
{
    public class AuthorisationRequest : AuthorisationTokenBase
    {
        public string UserName { get; set; }
        public string Password { get; set; }
    }
}
