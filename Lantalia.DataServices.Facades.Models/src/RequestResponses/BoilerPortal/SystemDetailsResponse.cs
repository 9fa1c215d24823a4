/*
 * Returns the contractor's location item with its system details, like the boiler details response
 * but with system data instead.
 */
using Lantalia.DataServices.Facades.Models.Models;
using Lantalia.DataServices.Facades.Models.Models.BoilerPortal;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.BoilerPortal
{
    public class SystemDetailsResponse : AuthorisationTokenBase
    {
        public ContractorLocationItemModel Location { get; set; }
        public SystemDetailsViewModel SystemDetails { get; set; }
    }
}
