/*
 * Wraps a list of boiler data entries, each holding a boiler id and its data points.
 */
using System.Collections.Generic;

namespace RenleTec.WebApi.Models.EMEA.BoilerDiagnostics.Responses
{
    public class BoilerDiagnosticsResponse
    {
        public BoilerDiagnosticsResponse() { }
        public List<OpenThermBoilerDataResponse> BoilerData { get; set; }
    }
}
