/*
 * An upcoming switch, given as a DateTime and the hot water state it sets.
 */
using System;
using RenleTec.WebApi.Models.EMEA.DomesticHotWater.Enums;

namespace RenleTec.WebApi.Models.EMEA.DomesticHotWater.Responses
{
    public class DomesticHotWaterUpcommingSwitchpointResponse
    {
        public DateTime Time { get; set; }
        
        public DomesticHotWaterState DhwState { get; set; }
    }
}
