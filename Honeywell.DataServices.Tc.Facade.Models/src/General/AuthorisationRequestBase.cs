/*
 * Adds AccessToken and UserId strings to every request class that derives from it.
 */
namespace Honeywell.DataServices.Tc.Facade.Models.General
{
    public class AuthorisationRequestBase
    {
        public string AccessToken { get; set; }
        public string UserId { get; set; }
    }
}
