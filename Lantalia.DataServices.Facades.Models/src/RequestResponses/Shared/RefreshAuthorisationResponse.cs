/*
 * Adds nothing, so a refresh answers with only the inherited token fields.
 */
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.Shared
{
    public class RefreshAuthorisationResponse : AuthorisationTokenBase
    {
    }
}
