/*
 * Login request carrying user name, password, language id and a Park value, plus the AccessToken
 * and UserId of AuthorisationRequestBase.
 */
using Honeywell.DataServices.Tc.Facade.Models.General;

namespace Honeywell.DataServices.Tc.Facade.Models.Authorisation.Request
{
    public class AuthorisationRequest: AuthorisationRequestBase
    {
        public string UserName { get; set; }
        public string Password { get; set; }
        public string LanguageId { get; set; }
        /// <summary>
        /// Park is a string here but an int on Panel and Account in the authentication response, so
        /// a value passed between them needs converting.
        /// </summary>
        public string Park { get; set; }
    }
}
