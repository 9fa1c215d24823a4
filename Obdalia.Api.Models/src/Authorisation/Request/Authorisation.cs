/*
 * Credentials request holding user name, password, language id and park, all as strings.
 */
namespace Obdalia.Api.Models.Authorisation.Request
{
    public class Authorisation
    {
        public string UserName { get; set; }

        public string Password { get; set; }

        public string LanguageId { get; set; }

        public string Park { get; set; }
    }
}
