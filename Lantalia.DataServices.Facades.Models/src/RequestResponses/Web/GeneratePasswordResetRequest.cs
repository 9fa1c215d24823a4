/*
 * Asks for a password reset for the account at one email address.
 */
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.Web
{
    public class GeneratePasswordResetRequest : AuthorisationTokenBase
    {
        public string EmailAddress { get; set; }

    }
}
