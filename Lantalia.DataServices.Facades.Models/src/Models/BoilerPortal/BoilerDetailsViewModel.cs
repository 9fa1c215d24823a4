/*
 * Full detail view of one boiler. It repeats the identity and diagnostic fields of
 * BoilerAllDataViewModel and adds a status string, chart data, flags and codes, faults, and the
 * boiler models to choose from.
 */
using System;
using System.Collections.Generic;
using Lantalia.DataServices.Facades.Models.Enums.BoilerPortal;

namespace Lantalia.DataServices.Facades.Models.Models.BoilerPortal
{
    public class BoilerDetailsViewModel
    {
        public BoilerDetailsViewModel()
        {

        }

        public String BoilerId { get; set; }

        public int? BoilerModelId { get; set; }

        public String BoilerModelName { get; set; }

        public String InstallDate { get; set; }

        public String AgeFromNew { get; set; }

        public Boolean? IsOpenthermCapable { get; set; }

        public String LastVisit { get; set; }
      
        public String MacAddress { get; set; }

        public String Status { get; set; }

        public BoilerDetailsChartViewModel Chart { get; set; }

        public List<OpenthermDiagnosticModel> Diagnostics { get; set; }

        public List<FlagsAndCodesItem> FlagsAndCodes { get; set; }

        public IEnumerable<FaultModel> Faults { get; set; }

        /// <summary>
        /// Pairs of model id and name, with the int key matching the type of BoilerModelId.
        /// </summary>
        public IEnumerable<KeyValuePair<int, string>> BoilerModels { get; set; } 
    }
}
