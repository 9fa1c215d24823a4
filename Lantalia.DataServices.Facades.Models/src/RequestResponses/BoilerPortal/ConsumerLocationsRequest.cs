/*
 * Asks for the consumer locations linked to one contractor id.
 */
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.BoilerPortal
{
    public class ConsumerLocationsRequest : AuthorisationTokenBase
    {
        public string ContractorId { get; set; }
    }
}
