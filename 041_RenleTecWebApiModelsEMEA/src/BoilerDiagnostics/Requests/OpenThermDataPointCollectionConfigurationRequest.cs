/*
 * One collection setting; both fields are nullable, so either may be left out.
 */
namespace RenleTec.WebApi.Models.EMEA.BoilerDiagnostics.Requests
{
    public partial class OpenThermDataPointCollectionConfigurationRequest
    {
        public int? OpenThermId { get; set; }
        public int? Interval { get; set; }
    }
}
