/*
 * Carries boiler fields to save for a boiler and location; model id, install date, capability flag
 * and last visit are nullable, so each may be left unset.
 */
using System;
using Lantalia.DataServices.Facades.Models.Models;

namespace Lantalia.DataServices.Facades.Models.RequestResponses.BoilerPortal
{
    public class SaveBoilerDetailsRequest : AuthorisationTokenBase
    {
        public string BoilerId { get; set; }
        public string LocationId { get; set; }
        public int? BoilerModelId { get; set; }
        public DateTime? InstallDate { get; set; }
        public bool? IsOpenthermCapable { get; set; }
        public DateTime? LastVisit { get; set; }
    }
}
