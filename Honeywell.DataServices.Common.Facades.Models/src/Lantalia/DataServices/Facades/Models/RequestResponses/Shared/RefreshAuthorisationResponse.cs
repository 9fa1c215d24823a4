/*
 * Adds no members of its own; it carries only the inherited token fields.
 */
using Honeywell.DataServices.Common.Facades.Models;
namespace Lantalia.DataServices.Facades.Models.RequestResponses.Shared
{
    public class RefreshAuthorisationResponse:AuthorisationTokenBase
    {
    }
}
