/*
 * Asks to send the activation email again to one address.
 */
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.Web
{
    public class ResendActivationEmailRequest : AuthorisationTokenBase
    {
        public string EmailAddress { get; set; }
    }
}
