/*
 * Carries a key, a password and a numeric user id for a password reset.
 */
namespace Lantalia.DataServices.Facades.Models.RequestResponses.Web
{
    using DataServices.Facades.Models.Models;

    public class ResetPasswordRequest : AuthorisationTokenBase
    {
        public string Key { get; set; }

        public string Password { get; set; }

        public int UserId { get; set; }
    }
}
