/*
 * Lists per-data-point collection settings; unlike the request's items, each has a non-nullable id
 * and interval.
 */
using System.Collections.Generic;

namespace RenleTec.WebApi.Models.EMEA.BoilerDiagnostics.Responses
{
    public partial class BoilerDiagnosticsCollectionConfigurationResponse
    {
        public List<OpenThermDataPointCollectionConfigurationResponse> DataPointCollectionConfigurations { get; set; }
    }
}
