/*
 * One boiler's readings: identifiers for the boiler and an object, plus its list of OpenTherm data
 * points.
 */
using System.Collections.Generic;

namespace RenleTec.WebApi.Models.EMEA.BoilerDiagnostics.Responses
{
    public partial class OpenThermBoilerDataResponse
    {
        public string BoilerId { get; set; }

        public string ObjectId { get; set; }

        public List<OpenThermDataPointResponse> OpenThermDataPoints { get; set; }
    }
}
