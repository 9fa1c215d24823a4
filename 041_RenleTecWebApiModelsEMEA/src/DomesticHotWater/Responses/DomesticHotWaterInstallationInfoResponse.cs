/*
 * Installation info for one hot water circuit: its id plus its state and schedule capabilities.
 */
namespace RenleTec.WebApi.Models.EMEA.DomesticHotWater.Responses
{
    public class DomesticHotWaterInstallationInfoResponse
    {
        public string DhwId { get; set; }

        public DomesticHotWaterStateCapabilitiesResponse DhwStateCapabilitiesResponse { get; set; }

        public DomesticHotWaterScheduleCapabilitiesResponse ScheduleCapabilitiesResponse { get; set; }
    }
}
