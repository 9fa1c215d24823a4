/*
 * Carries the email address for a forgotten-username request, together with the
 * AuthorisationTokenBase members.
 */
using Honeywell.DataServices.Common.Facades.Models;

namespace Honeywell.DataServices.Tc.Facade.Models.Account.Request
{
    public class ForgotUsernameRequest : AuthorisationTokenBase
    {
        public string EmailAddress { get; set; }
    }
}
