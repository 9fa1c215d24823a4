/*
 * Carries the username for a verification-code request, extending AuthorisationTokenBase.
 */
using Honeywell.DataServices.Common.Facades.Models;

namespace Honeywell.DataServices.Tc.Facade.Models.Account.Request
{
    public class RequestVerificationCodeRequest : AuthorisationTokenBase
    {
        public string Username { get; set; }
    }
}
