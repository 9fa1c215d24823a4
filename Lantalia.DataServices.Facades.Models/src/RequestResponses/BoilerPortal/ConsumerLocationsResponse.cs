/*
 * Returns a contractor's name with its consumer locations; Locations starts null, so an unset
 * response has no list rather than an empty one.
 */
using System.Collections.Generic;
using Lantalia.DataServices.Facades.Models.Models;
using Lantalia.DataServices.Facades.Models.Models.BoilerPortal;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.BoilerPortal
{
    public class ConsumerLocationsResponse : AuthorisationTokenBase
    {
        public string ContractorName { get; set; }
        public List<ConsumerLocationItemModel> Locations { get; set; }
    }
}
