/*
 * Holds boiler data as a list of per-boiler OpenTherm readings.
 */
using System.Collections.Generic;

namespace RenleTec.WebApi.Models.EMEA.BoilerDiagnostics.Responses
{
    public class BoilerDiagnosticsResponse
    {
        public List<OpenThermBoilerDataResponse> BoilerData { get; set; }
    }
}
