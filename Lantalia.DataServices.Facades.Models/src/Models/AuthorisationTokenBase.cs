/*
 * Token fields and a user id that most request and response types here inherit, so authentication
 * data travels with each payload.
 */
namespace Lantalia.DataServices.Facades.Models.Models
{
    public class AuthorisationTokenBase
    {
        public string AccessToken { get; set; }
        public string RefreshToken { get; set; }
        public bool Reauthenticated { get; set; }
        public string UserId { get; set; }
    }
}
