/*
 * One reading of an OpenTherm data point: its id, an integer value, an integer flag and a
 * timestamp.
 */
using System;

namespace RenleTec.WebApi.Models.EMEA.BoilerDiagnostics.Responses
{
    public partial class OpenThermDataPointResponse
    {
        public int OpenThermId { get; set; }

        public int OpenThermValue { get; set; }

        public int Flag { get; set; }

        public DateTime Timestamp { get; set; }
    }
}
