using System.Collections.Generic;
namespace RenleTec.WebApi.Models.EMEA.UserAccount.Responses
{
    /// <summary>
    /// A contractor and the locations connected to it.
    /// </summary>
    public class ContractorConnectionResponse
    {
        public ContractorConnectionResponse()
        {
        }
        /// <summary>
        /// Id of the contractor.
        /// </summary>
        public string ContractorId { get; set; }

        /// <summary>
        /// Ids of the locations.
        /// </summary>
        public List<string> LocationIds { get; set; }
    }
}
