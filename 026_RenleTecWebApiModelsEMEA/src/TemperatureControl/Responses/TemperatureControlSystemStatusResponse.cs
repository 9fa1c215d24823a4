using System.Collections.Generic;
using RenleTec.WebApi.Models.EMEA.Common.Responses;
using RenleTec.WebApi.Models.EMEA.DomesticHotWater.Responses;
using RenleTec.WebApi.Models.EMEA.Location.Responses;
using RenleTec.WebApi.Models.EMEA.TemperatureZone.Response;
namespace RenleTec.WebApi.Models.EMEA.TemperatureControl.Responses
{
    /// <summary>
    /// Status snapshot of one temperature control system, covering its zones, hot water, faults and
    /// mode.
    /// </summary>
    public class TemperatureControlSystemStatusResponse
    {
        /// <summary>
        /// Parameterless so that serializers can create the object.
        /// </summary>
        public TemperatureControlSystemStatusResponse()
        {
        }
        
        /// <summary>
        /// Id of the TemperatureControlSystem.
        /// </summary>
       
        public string SystemId { get; set; }

        /// <summary>
        /// TemperatureZone.
        /// </summary>
        public List<TemperatureZoneStatusResponse> Zones { get; set; }

        /// <summary>
        /// DHW Response.
        /// </summary>
        public DomesticHotWaterStatusResponse DHW { get; set; }

        /// <summary>
        /// List of active faults.
        /// </summary>
        public List<ActiveFaultResponse> ActiveFaults { get; set; }

        /// <summary>
        /// Gets system mode status.
        /// </summary>
        public TemperatureControlSystemModeStatusResponse SystemModeStatus { get; set; }
    }
}
