/*
 * Carries only the inherited token fields to request contractor locations.
 */
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.BoilerPortal
{
    public class ContractorLocationsRequest:AuthorisationTokenBase {}
}
