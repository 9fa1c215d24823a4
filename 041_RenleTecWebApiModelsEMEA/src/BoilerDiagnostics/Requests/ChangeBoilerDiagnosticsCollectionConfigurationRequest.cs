/*
 * Wraps a list of per-data-point collection settings, each an OpenTherm id with an optional
 * interval.
 */
using System.Collections.Generic;

namespace RenleTec.WebApi.Models.EMEA.BoilerDiagnostics.Requests
{
    public partial class ChangeBoilerDiagnosticsCollectionConfigurationRequest
    {
        public List<OpenThermDataPointCollectionConfigurationRequest> DataPointCollectionConfigurations { get; set; }
    }
}
