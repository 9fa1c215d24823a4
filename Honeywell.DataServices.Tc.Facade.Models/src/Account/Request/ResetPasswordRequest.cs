/*
 * Carries username, verification code and new password for a password reset, extending
 * AuthorisationTokenBase rather than AuthorisationRequestBase.
 */
using Honeywell.DataServices.Common.Facades.Models;

namespace Honeywell.DataServices.Tc.Facade.Models.Account.Request
{
    public class ResetPasswordRequest : AuthorisationTokenBase
    {
        public string Username { get; set; }
        public string VerificationCode { get; set; }
        public string NewPassword { get; set; }
    }
}
