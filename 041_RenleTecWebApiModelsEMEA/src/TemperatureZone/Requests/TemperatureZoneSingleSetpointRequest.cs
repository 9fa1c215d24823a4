/*
 * Setpoint request carrying both heat and cool values in one body, with setpoint mode and optional
 * end time; each member is nullable, so either value can be left out.
 */
using System;
using RenleTec.WebApi.Models.EMEA.TemperatureZone.Enums;

namespace RenleTec.WebApi.Models.EMEA.TemperatureZone.Requests
{
    public class TemperatureZoneSingleSetpointRequest
    {
        public decimal? HeatSetpointValue { get; set; }
        public decimal? CoolSetpointValue { get; set; }
        public TemperatureZoneSetpointMode? SetpointMode { get; set; }
        public DateTime? TimeUntil { get; set; }
    }
}
