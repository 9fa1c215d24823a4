/*
 * Credentials for a login call; neither string is checked or required here.
 */
namespace RenleTec.WebApi.Models.EMEA.Authentication.Requests
{
    [RequiredRolesEMEA("EMEAV1")]
    public partial class LoginRequest
    {
        public string Username { get; set; }

        public string Password { get; set; }
    }
}
