/*
 * Wraps a single contractor view model together with the inherited token fields.
 */
using Lantalia.DataServices.Facades.Models.Models;
using Lantalia.DataServices.Facades.Models.Models.BoilerPortal;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.BoilerPortal
{
    public class ContractorResponse : AuthorisationTokenBase
    {
        public ContractorViewModel ViewModel { get; set; }
    }
}
