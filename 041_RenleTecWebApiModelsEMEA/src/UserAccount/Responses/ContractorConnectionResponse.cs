/*
 * Response mirror of ContractorConnectionRequest: a contractor id with its list of location ids.
 */
using System.Collections.Generic;

namespace RenleTec.WebApi.Models.EMEA.UserAccount.Responses
{
    public class ContractorConnectionResponse
    {
        public string ContractorId { get; set; }
        public List<string> LocationIds { get; set; }
    }
}
