/*
 * Carries user name, password and user id for deleting an account.
 */
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.Web
{
    public class DeleteAccountRequest: AuthorisationTokenBase
    {
        public string Username { get; set; }
        public string Password { get; set; }
        public string UserId { get; set; }
    }
}
