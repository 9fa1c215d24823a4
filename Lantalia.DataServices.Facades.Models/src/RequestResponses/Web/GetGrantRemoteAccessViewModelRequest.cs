/*
 * Authorised request carrying only an invitation key string.
 */
using Honeywell.DataServices.Common.Facades.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.Web
{
    public class GetGrantRemoteAccessViewModelRequest : AuthorisationTokenBase
    {
        public string InvitationKey { get; set; }
    }
}
