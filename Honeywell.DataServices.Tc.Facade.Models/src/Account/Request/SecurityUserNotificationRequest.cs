/*
 * Carries platform, platformToken, locale and category strings for a notification request, along
 * with the AccessToken and UserId of AuthorisationRequestBase.
 */
using Honeywell.DataServices.Tc.Facade.Models.General;

namespace Honeywell.DataServices.Tc.Facade.Models.Account.Request
{
    public class SecurityUserNotificationRequest : AuthorisationRequestBase
    {
        public string platform { get; set; }
        public string platformToken { get; set; }
        public string locale { get; set; }
        public string category { get; set; }
    }
}
