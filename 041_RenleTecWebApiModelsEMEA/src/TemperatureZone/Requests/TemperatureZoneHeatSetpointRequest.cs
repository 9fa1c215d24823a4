/*
 * Request to set a zone's heat setpoint with a setpoint mode and optional end time; every member
 * may be omitted.
 */
using System;
using RenleTec.WebApi.Models.EMEA.TemperatureZone.Enums;

namespace RenleTec.WebApi.Models.EMEA.TemperatureZone.Requests
{
    public class TemperatureZoneHeatSetpointRequest
    {
        public decimal? HeatSetpointValue { get; set; }
        public TemperatureZoneSetpointMode? SetpointMode { get; set; }
        public DateTime? TimeUntil { get; set; }
    }
}
