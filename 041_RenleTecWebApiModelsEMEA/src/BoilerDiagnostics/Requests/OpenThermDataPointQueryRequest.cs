/*
 * Names one data point by OpenTherm id; an unset id stays 0.
 */
namespace RenleTec.WebApi.Models.EMEA.BoilerDiagnostics.Requests
{
    public partial class OpenThermDataPointQueryRequest
    {
        public int OpenThermId { get; set; }
    }
}
