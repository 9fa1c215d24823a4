/*
 * Sends a user id, an EULA version and a refresh token, along with the fields inherited from
 * AuthorisationTokenBase.
 */
namespace Lantalia.DataServices.Facades.Models
{
    using Lantalia.DataServices.Facades.Models.Models;

    public class EulaRequest : AuthorisationTokenBase
    {
        public EulaRequest()
        {

        }

        public string UserId { get; set; }

        public int EulaVersion { get; set; }

        public string RefreshToken { get; set; }
    }
}
