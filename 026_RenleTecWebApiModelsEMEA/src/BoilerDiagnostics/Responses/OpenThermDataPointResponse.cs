using System;

namespace RenleTec.WebApi.Models.EMEA.BoilerDiagnostics.Responses
{
    /// <summary>
    /// One timestamped OpenTherm reading.
    /// </summary>
    public class OpenThermDataPointResponse
    {
        public OpenThermDataPointResponse() { }
        /// <summary>
        /// Gets or sets the OpenTherm data point identifier.
        /// </summary>
        public int OpenThermId { get; set; }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>
        /// The value.
        /// </value>
        public int OpenThermValue { get; set; }

        /// <summary>
        /// Gets or sets the flag.
        /// </summary>
        /// <value>
        /// The flag.
        /// </value>
        public int Flag { get; set; }

        /// <summary>
        /// Gets or sets the Timestamp.
        /// </summary>
        /// <value>
        /// The Timestamp.
        /// </value>
        public DateTime Timestamp { get; set; }
    }
}
