/*
 * Request linking a contractor id to a list of location id strings.
 */
using System.Collections.Generic;

namespace RenleTec.WebApi.Models.EMEA.UserAccount.Requests
{
    public class ContractorConnectionRequest
    {
        public string ContractorId { get; set; }
        public List<string> LocationIds { get; set; }
    }
}
