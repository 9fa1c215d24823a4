/*
 * Zone setpoint status with separate nullable heat and cool targets, so either can be absent, plus
 * the setpoint mode and an optional Until time.
 */
using System;
using RenleTec.WebApi.Models.EMEA.TemperatureZone.Enums;

namespace RenleTec.WebApi.Models.EMEA.TemperatureZone.Response
{
    public class TemperatureZoneSetpointStatusResponse
    {
        public decimal? TargetHeatTemperature { get; set; }
        public decimal? TargetCoolTemperature { get; set; }
        public TemperatureZoneSetpointMode SetpointMode { get; set; }
        public DateTime? Until { get; set; }
    }
}
