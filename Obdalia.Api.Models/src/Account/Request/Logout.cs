/*
 * Holds only the access token string for a logout request.
 */
namespace Obdalia.Api.Models.Account.Request
{
    public class Logout
    {
        public string AccessToken { get; set; }
    }
}
