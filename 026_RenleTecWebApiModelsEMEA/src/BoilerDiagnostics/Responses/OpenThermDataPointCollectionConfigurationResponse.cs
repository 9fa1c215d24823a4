namespace RenleTec.WebApi.Models.EMEA.BoilerDiagnostics.Responses
{
    /// <summary>
    /// Response form of the collection setup, where both fields are always set.
    /// </summary>
    public class OpenThermDataPointCollectionConfigurationResponse
    {
        public OpenThermDataPointCollectionConfigurationResponse() { }
        /// <summary>
        /// Gets or sets the OpenTherm data point identifier.
        /// </summary>
        public int OpenThermId { get; set; }

        /// <summary>
        /// Gets or sets the collection interval in seconds
        /// </summary>
        /// <value>
        /// The interval in seconds.
        /// </value>
        public int Interval { get; set; }
    }
}
