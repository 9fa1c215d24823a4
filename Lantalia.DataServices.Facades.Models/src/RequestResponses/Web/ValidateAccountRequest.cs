/*
 * Sends only a Key beyond the AuthorisationTokenBase fields.
 */
namespace Lantalia.DataServices.Facades.Models.RequestResponses.Web
{
    using DataServices.Facades.Models.Models;

    public class ValidateAccountRequest : AuthorisationTokenBase
    {
        public string Key { get; set; }
}
}
