/*
 * Pairs the contractor's view of a location with its boiler details; both are null until assigned.
 */
using Lantalia.DataServices.Facades.Models.Models;
using Lantalia.DataServices.Facades.Models.Models.BoilerPortal;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.BoilerPortal
{
    public class BoilerDetailsResponse : AuthorisationTokenBase
    {
        public ContractorLocationItemModel Location { get; set; }
        public BoilerDetailsViewModel BoilerDetails { get; set; }
    }
}
