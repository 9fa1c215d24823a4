using System.Collections.Generic;

namespace RenleTec.WebApi.Models.EMEA.BoilerDiagnostics.Responses
{
    /// <summary>
    /// Groups the data point readings taken from one boiler.
    /// </summary>
    public class OpenThermBoilerDataResponse
    {
        public OpenThermBoilerDataResponse() { }
        /// <summary>
        /// Gets or sets the boiler identifier.
        /// </summary>
        public string BoilerId { get; set; }

        /// <summary>
        /// Gets or sets the DataLifeCycle ObjectId.
        /// </summary>
        public string ObjectId { get; set; }

        /// <summary>
        /// Gets or sets the OpenTherm data point detailed values.
        /// </summary>
        public List<OpenThermDataPointResponse> OpenThermDataPoints { get; set; }
    }
}
