/*
 * Wraps a list of OpenTherm id and value pairs sent as data point configuration.
 */
using System.Collections.Generic;

namespace RenleTec.WebApi.Models.EMEA.BoilerDiagnostics.Requests
{
    public partial class ChangeBoilerDiagnosticsConfigurationRequest
    {
        public List<OpenThermDataPointConfigurationRequest> DataPointConfigurations { get; set; }
    }
}
