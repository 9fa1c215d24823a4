/*
 * Status of one hot water circuit under its id, combining its temperature reading, its state with
 * mode, and its active faults.
 */
using System.Collections.Generic;
using RenleTec.WebApi.Models.EMEA.Common.Responses;

namespace RenleTec.WebApi.Models.EMEA.DomesticHotWater.Responses
{
    public class DomesticHotWaterStatusResponse
    {
        public string DhwId { get; set; }
        /// <summary>
        /// Nested object holding the temperature and an availability flag.
        /// </summary>
        public DomesticHotWaterTemperatureStatusResponse TemperatureStatus { get; set; }        
        public DomesticHotWaterStateStatusResponse StateStatus { get; set; }
        public List<ActiveFaultResponse> ActiveFaults { get; set; }
    }
}
