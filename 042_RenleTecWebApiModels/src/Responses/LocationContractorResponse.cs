/*
 * Response pairing a contractor's info object with its monitoring object.
 */
namespace RenleTec.WebApi.Models.Responses
{
    public class LocationContractorResponse
    {
        public ContractorInfoResponse Info { get; set; }
        public ContractorMonitoringResponse Monitoring { get; set; }
    }
}
