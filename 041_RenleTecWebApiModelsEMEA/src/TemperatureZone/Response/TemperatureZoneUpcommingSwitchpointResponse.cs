/*
 * An upcoming switchpoint of a zone: a required DateTime plus optional temperature, heat and cool
 * setpoints and fan mode, where a schedule switchpoint has only a time of day.
 */
using System;
using RenleTec.WebApi.Models.EMEA.TemperatureZone.Enums;

namespace RenleTec.WebApi.Models.EMEA.TemperatureZone.Response
{
    public class TemperatureZoneUpcommingSwitchpointResponse
    {
        public DateTime Time { get; set; }
        public decimal? Temperature { get; set; }
        public decimal? HeatSetpoint { get; set; }
        public decimal? CoolSetpoint { get; set; }
        public TemperatureZoneFanMode? FanMode { get; set; }
    }
}
