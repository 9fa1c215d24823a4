using System.Collections.Generic;

namespace RenleTec.WebApi.Models.EMEA.BoilerDiagnostics.Requests
{
    /// <summary>
    /// Sends the wanted collection intervals per OpenTherm data point; each list entry covers one
    /// data point.
    /// </summary>
    public class ChangeBoilerDiagnosticsCollectionConfigurationRequest
    {
        public ChangeBoilerDiagnosticsCollectionConfigurationRequest() { }
        /// <summary>
        /// A null list and an empty list both reach the receiver, which must tell them apart
        /// itself.
        /// </summary>
        public List<OpenThermDataPointCollectionConfigurationRequest> DataPointCollectionConfigurations { get; set; }
    }

    public class OpenThermDataPointCollectionConfigurationRequest
    {
        public OpenThermDataPointCollectionConfigurationRequest() { }
        /// <summary>
        /// Gets or sets the OpenTherm data point identifier.
        /// </summary>
        public int? OpenThermId { get; set; }

        /// <summary>
        /// Gets or sets the collection interval in seconds
        /// </summary>
        /// <value>
        /// The interval in seconds.
        /// </value>
        public int? Interval { get; set; }
    }
}
