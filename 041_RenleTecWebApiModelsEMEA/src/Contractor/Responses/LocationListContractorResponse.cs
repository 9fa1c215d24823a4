/*
 * One page of contractor locations, together with the page count and a total location count.
 */
using System.Collections.Generic;

namespace RenleTec.WebApi.Models.EMEA.Contractor.Responses
{
    public partial class LocationListContractorResponse
    {
        public int PageCount { get; set; }

        public List<LocationContractorResponse> Locations { get; set; }

        public int TotalLocationCount { get; set; }
    }
}
