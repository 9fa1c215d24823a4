/*
 * Gathers a location's contractor view, its system and boiler details, and its boiler events in
 * one response. HasChartsAccess is false unless set, and Events is null until assigned.
 */
using System.Collections.Generic;
using Lantalia.DataServices.Facades.Models.Models;
using Lantalia.DataServices.Facades.Models.Models.BoilerPortal;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.BoilerPortal
{
    public class LocationResponse : AuthorisationTokenBase
    {
        public ContractorLocationItemModel Location { get; set; }
        public SystemDetailsViewModel SystemDetails { get; set; }
        public BoilerDetailsViewModel BoilerDetails { get; set; }
        public List<BoilerEventItemModel> Events { get; set; }
        public bool HasChartsAccess { get; set; }
    }
}
