/*
 * Summary of a heating system for the portal: model type, status, install date and MAC as strings,
 * its faults, and its zones as SystemDetailsZoneItemModel entries.
 */
using System;
using System.Collections.Generic;

namespace Lantalia.DataServices.Facades.Models.Models.BoilerPortal
{
    public class SystemDetailsViewModel
    {
        public SystemDetailsViewModel()
        {

        }

        public String ModelType { get; set; }

        public String SystemStatus { get; set; }

        public String InstallationDate { get; set; }

        public String MacAddress { get; set; }

        public IEnumerable<FaultModel> Faults { get; set; }
        public List<SystemDetailsZoneItemModel> Zones { get; set; }
    }
}
