/*
 * One switchpoint in a returned schedule; TimeOfDay is required here though nullable in the
 * request, and the single value is named Temperature rather than TargetTemperature.
 */
using System;
using RenleTec.WebApi.Models.EMEA.TemperatureZone.Enums;

namespace RenleTec.WebApi.Models.EMEA.TemperatureZone.Response
{
    public class TemperatureZoneScheduleSwitchpointResponse
    {
        public decimal? Temperature { get; set; }
        public decimal? HeatSetpoint { get; set; }
        public decimal? CoolSetpoint { get; set; }
        public TemperatureZoneFanMode? FanMode { get; set; }
        public TimeSpan TimeOfDay { get; set; }
    }
}
