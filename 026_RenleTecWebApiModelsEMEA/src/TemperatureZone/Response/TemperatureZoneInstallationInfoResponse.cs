using System.Collections.Generic;
using RenleTec.WebApi.Models.EMEA.TemperatureZone.Enums;
namespace RenleTec.WebApi.Models.EMEA.TemperatureZone.Response
{
    /// <summary>
    /// Static installation data for a zone, covering its limits, schedule rules and allowed fan
    /// modes.
    /// </summary>
    public class TemperatureZoneInstallationInfoResponse
    {
        public TemperatureZoneInstallationInfoResponse()
        {
        }
                
        /// <summary>
        /// Zone identyficator in TCS system. 
        /// </summary>        
        public string ZoneId { get; set; }

        /// <summary>
        /// Represent zone model type.
        /// </summary>
        public TemperatureZoneModelType ModelType { get; set; }

        /// <summary>
        /// Defines available setpoint range for zone setpoint heating capabilities.
        /// </summary>
        public TemperatureZoneSetpointCapabilitiesResponse HeatSetpointCapabilities { get; set; }

        /// <summary>
        /// Defines available setpoint range for zone setpoint cooling capabilities.
        /// </summary>
        public TemperatureZoneSetpointCapabilitiesResponse SetpointCapabilities { get; set;}
        /// <summary>
        /// Defines available values for zone schedules.
        /// </summary>
        public TemperatureZoneScheduleCapabilitiesResponse ScheduleCapabilities { get; set; }

        /// <summary>
        /// Represent friendly zone name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Represent zone type.
        /// </summary>
        public TemperatureZoneType ZoneType { get; set; }

        /// <summary>
        /// Represent avalibale fan modes for zone.
        /// </summary>
        public List<TemperatureZoneFanModeCapabilitiesResponse> AllowedFanModes { get; set; }

    }
}
