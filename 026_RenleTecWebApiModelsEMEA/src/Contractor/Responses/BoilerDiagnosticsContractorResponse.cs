/*
 * Contractor-side boiler diagnostics, pairing a Mac string with the same
 * OpenThermBoilerDataResponse list that BoilerDiagnosticsResponse carries.
 */
using System.Collections.Generic;
using RenleTec.WebApi.Models.EMEA.BoilerDiagnostics.Responses;

namespace RenleTec.WebApi.Models.EMEA.Contractor.Responses
{
    public class BoilerDiagnosticsContractorResponse
    {
        public BoilerDiagnosticsContractorResponse() { }
        public string Mac { get; set; }

        public List<OpenThermBoilerDataResponse> BoilerData { get; set; }
    }
}
