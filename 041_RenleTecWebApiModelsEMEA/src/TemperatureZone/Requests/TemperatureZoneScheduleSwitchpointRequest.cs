/*
 * One schedule switchpoint in a request: a time of day with a target temperature, heat and cool
 * setpoints and a fan mode, all nullable so a client sends only those it uses.
 */
using System;
using RenleTec.WebApi.Models.EMEA.TemperatureZone.Enums;

namespace RenleTec.WebApi.Models.EMEA.TemperatureZone.Requests
{
    public class TemperatureZoneScheduleSwitchpointRequest
    {
        public decimal? TargetTemperature { get; set; }
        public decimal? HeatSetpoint { get; set; }
        public decimal? CoolSetpoint { get; set; }
        public TemperatureZoneFanMode? FanMode { get; set; }
        public TimeSpan? TimeOfDay { get; set; }
    }
}
