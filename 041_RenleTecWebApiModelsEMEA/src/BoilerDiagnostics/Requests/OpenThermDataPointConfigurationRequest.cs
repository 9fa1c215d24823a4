/*
 * One id and value pair; both are non-nullable ints, so an unset field stays 0.
 */
namespace RenleTec.WebApi.Models.EMEA.BoilerDiagnostics.Requests
{
    public partial class OpenThermDataPointConfigurationRequest
    {
        public int OpenThermId { get; set; }
        public int OpenThermValue { get; set; }
    }
}
