/*
 * Carries the old and new password for a password change, extending AuthorisationTokenBase.
 */
using Honeywell.DataServices.Common.Facades.Models;

namespace Honeywell.DataServices.Tc.Facade.Models.Account.Request
{
    public class UpdatePasswordRequest : AuthorisationTokenBase
    {
        public string OldPassword { get; set; }
        public string NewPassword { get; set; }
    }
}
