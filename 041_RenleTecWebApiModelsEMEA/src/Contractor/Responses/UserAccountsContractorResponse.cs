/*
 * One page of user accounts for a contractor, with the page count.
 */
using System.Collections.Generic;

namespace RenleTec.WebApi.Models.EMEA.Contractor.Responses
{
    public partial class UserAccountsContractorResponse
    {
        public int PageCount { get; set; }
        
        public List<UserAccountContractorResponse> Users { get; set; }
    }
}
