/*
 * One data point's collection setting, keyed by its OpenTherm id.
 */
namespace RenleTec.WebApi.Models.EMEA.BoilerDiagnostics.Responses
{
    public partial class OpenThermDataPointCollectionConfigurationResponse
    {
        public int OpenThermId { get; set; }

        public int Interval { get; set; }
    }
}
