namespace RenleTec.WebApi.Models.EMEA.BoilerDiagnostics.Requests
{
    /// <summary>
    /// The boiler details stored for one gateway: brand, family and model ids as listed by the
    /// metadata lookups, its serial number and install date.
    /// </summary>
    public class UpdateBoilerMetadataRequest
    {
        public string Brand { get; set; }
        public string Family { get; set; }
        public string Model { get; set; }
        public string SerialNumber { get; set; }
        public string InstallDate { get; set; }
    }
}
