/*
 * Summary of one boiler for the portal: identity, model, install date, age and last visit as
 * display strings, OpenTherm capability, gateway MAC, and a list of diagnostic readings.
 */
using System;
using System.Collections.Generic;
using Lantalia.DataServices.Facades.Models.Enums.BoilerPortal;

namespace Lantalia.DataServices.Facades.Models.Models.BoilerPortal
{
    public class BoilerAllDataViewModel
    {
        public BoilerAllDataViewModel()
        {

        }

        public String BoilerId { get; set; }

        /// <summary>
        /// Nullable, so a boiler can carry a model name without a model id.
        /// </summary>
        public int? BoilerModelId { get; set; }

        public String BoilerModelName { get; set; }

        public String InstallDate { get; set; }

        public String AgeFromNew { get; set; }

        /// <summary>
        /// Three-state value, where null is distinct from false.
        /// </summary>
        public Boolean? IsOpenthermCapable { get; set; }

        public String LastVisit { get; set; }
      
        public String MacAddress { get; set; }

        public List<OpenthermDiagnosticModel> Diagnostics { get; set; }
    }
}
