/*
 * Installation info for one temperature zone: id, model and zone type, name, setpoint and schedule
 * capabilities, and the fan modes it allows.
 */
using System.Collections.Generic;
using RenleTec.WebApi.Models.EMEA.TemperatureZone.Enums;

namespace RenleTec.WebApi.Models.EMEA.TemperatureZone.Response
{
    public class TemperatureZoneInstallationInfoResponse
    {
        public string ZoneId { get; set; }
        public TemperatureZoneModelType ModelType { get; set; }
        /// <summary>
        /// This and SetpointCapabilities share TemperatureZoneSetpointCapabilitiesResponse, which
        /// holds heat and cool limits alike.
        /// </summary>
        public TemperatureZoneSetpointCapabilitiesResponse HeatSetpointCapabilities { get; set; }
        public TemperatureZoneSetpointCapabilitiesResponse SetpointCapabilities { get; set; }
        public TemperatureZoneScheduleCapabilitiesResponse ScheduleCapabilities { get; set; }
        public string Name { get; set; }
        public TemperatureZoneType ZoneType { get; set; }
        public List<TemperatureZoneFanModeCapabilitiesResponse> AllowedFanModes { get; set; }
    }
}
