/*
 * Pairs a contractor's location row with that location's boiler summary, and also derives from
 * AuthorisationTokenBase.
 */
using Lantalia.DataServices.Facades.Models.Models;
using Lantalia.DataServices.Facades.Models.Models.BoilerPortal;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.BoilerPortal
{
    public class BoilerAllDataResponse : AuthorisationTokenBase
    {
        public BoilerAllDataResponse()
        {}

        public ContractorLocationItemModel Location { get; set; }

        public BoilerAllDataViewModel BoilerAllData { get; set; }
    }
}
