/*
 * Adds a user name and password to the inherited token fields for credential-based calls.
 */
namespace Jallavik.AuthorisationApi
{
    public class AuthorisationApiRequest : AuthorisationApiTokenBase
    {
        public string UserName { get; set; }
        public string Password { get; set; }
    }
}
