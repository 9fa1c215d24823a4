/*
 * Selects a location's system details by contractor id and location id.
 */
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.BoilerPortal
{
    public class SystemDetailsRequest : AuthorisationTokenBase
    {
        public string ContractorId { get; set; }
        public string LocationId { get; set; }
    }
}
