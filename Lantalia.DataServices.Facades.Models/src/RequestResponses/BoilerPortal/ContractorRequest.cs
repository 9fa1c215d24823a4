/*
 * Selects one contractor by id for a lookup.
 */
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.BoilerPortal
{
    public class ContractorRequest : AuthorisationTokenBase
    {
        public string ContractorId { get; set; }
    }
}
