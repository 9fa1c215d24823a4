namespace RenleTec.WebApi.Models.BoilerDiagnostics.Responses
{
    /// <summary>
    /// The boiler recorded for a gateway; InstallDate is the date as text.
    /// </summary>
    public class BoilerMetadataResponse
    {
        public string SerialNumber { get; set; }
        public string InstallDate { get; set; }
        public string Brand { get; set; }
        public string Family { get; set; }
        public string Model { get; set; }
    }
}
