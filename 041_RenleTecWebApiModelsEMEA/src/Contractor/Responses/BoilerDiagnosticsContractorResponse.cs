/*
 * Boiler diagnostics for a contractor: the same per-boiler data list, tagged with a MAC string.
 */
using System.Collections.Generic;
using RenleTec.WebApi.Models.EMEA.BoilerDiagnostics.Responses;

namespace RenleTec.WebApi.Models.EMEA.Contractor.Responses
{
    public partial class BoilerDiagnosticsContractorResponse
    {
        public string Mac { get; set; }
        public List<OpenThermBoilerDataResponse> BoilerData { get; set; }
    }
}
