/*
 * Describes one temperature control system's installation: its id and model type, installation
 * info for each zone, the DHW part, and the system modes it allows.
 */
using RenleTec.WebApi.Models.EMEA.DomesticHotWater.Responses;
using System.Collections.Generic;
using RenleTec.WebApi.Models.EMEA.TemperatureControl.Enums;
using RenleTec.WebApi.Models.EMEA.TemperatureZone.Response;

namespace RenleTec.WebApi.Models.EMEA.TemperatureControl.Responses
{
    public class TemperatureControlSystemInstallationInfoResponse
    {
        public string SystemId { get; set; }
        public TemperatureControlSystemModelType ModelType { get; set; }
        public List<TemperatureZoneInstallationInfoResponse> Zones { get; set; }
        public DomesticHotWaterInstallationInfoResponse DHW { get; set; }
        /// <summary>
        /// Each entry states for one mode whether it can be permanent or temporary and what its
        /// timing limits are.
        /// </summary>
        public List<TemperatureControlSystemModeCapabilitiesResponse> AllowedSystemModes { get; set; }
    }
}
