/*
 * Response listing collection settings per OpenTherm data point, each entry holding a non-nullable
 * id and an interval in seconds.
 */
using System.Collections.Generic;

namespace RenleTec.WebApi.Models.EMEA.BoilerDiagnostics.Responses
{
    public class BoilerDiagnosticsCollectionConfigurationResponse
    {
        public BoilerDiagnosticsCollectionConfigurationResponse() { }
        public List<OpenThermDataPointCollectionConfigurationResponse> DataPointCollectionConfigurations { get; set; }
    }
}
