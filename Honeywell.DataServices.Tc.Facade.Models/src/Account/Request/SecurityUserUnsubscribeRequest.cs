/*
 * Carries lists of device tokens and device names for an unsubscribe request, plus the inherited
 * AccessToken and UserId.
 */
using Honeywell.DataServices.Tc.Facade.Models.General;
using System.Collections.Generic;

namespace Honeywell.DataServices.Tc.Facade.Models.Account.Request
{
    public class SecurityUserUnsubscribeRequest : AuthorisationRequestBase
    {
        /// <summary>
        /// Nothing here ties deviceTokens to deviceNames by index or length, and either list may be
        /// null.
        /// </summary>
        public List<string> deviceTokens { get; set; }
        public List<string> deviceNames { get; set; }
    }
}
