/*
 * Authorised request that carries only the id of a contractor.
 */
using Honeywell.DataServices.Common.Facades.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.Web
{
    public class DeleteContractorConnectionRequest : AuthorisationTokenBase
    {
        public string ContractorId { get; set; }
    }
}
