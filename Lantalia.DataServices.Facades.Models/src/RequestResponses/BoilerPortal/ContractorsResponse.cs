/*
 * Returns the list of contractor summaries, which stays null until assigned.
 */
using System.Collections.Generic;
using Lantalia.DataServices.Facades.Models.Models;
using Lantalia.DataServices.Facades.Models.Models.BoilerPortal;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.BoilerPortal
{
    public class ContractorsResponse: AuthorisationTokenBase
    {
        public List<ContractorSummaryItemModel> Contractors { get; set; }
    }
}
