/*
 * Returns contractor-side location items; Locations is null until assigned, so callers cannot
 * assume an empty list.
 */
using System.Collections.Generic;
using Lantalia.DataServices.Facades.Models.Models;
using Lantalia.DataServices.Facades.Models.Models.BoilerPortal;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.BoilerPortal
{
    public class ContactorLocationsResponse : AuthorisationTokenBase
    {
        public List<ContractorLocationItemModel> Locations { get; set; }
    }
}
