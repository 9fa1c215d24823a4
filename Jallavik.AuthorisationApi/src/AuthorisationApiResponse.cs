/*
 * Adds a display name, user name and nullable EULA flag to the inherited token fields.
 */
namespace Jallavik.AuthorisationApi
{
    public class AuthorisationApiResponse : AuthorisationApiTokenBase
    {
        public string DisplayName { get; set; }
        public string UserName { get; set; }
        public bool? LatestEulaAccepted { get; set; }
    }
}
