/*
 * Lists the OpenTherm data points to query, each named only by its id.
 */
using System.Collections.Generic;

namespace RenleTec.WebApi.Models.EMEA.BoilerDiagnostics.Requests
{
    public partial class BoilerDiagnosticsQueryRequest
    {
        public List<OpenThermDataPointQueryRequest> DataPoints { get; set; }
    }
}
