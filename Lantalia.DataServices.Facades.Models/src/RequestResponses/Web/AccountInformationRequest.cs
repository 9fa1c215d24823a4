/*
 * Requests account details for one user id, hiding the inherited UserId.
 */
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.Web
{
    public class AccountInformationRequest: AuthorisationTokenBase
    {
        public string UserId { get; set; }
    }
}
