/*
 * Heat setpoint status of a zone: a non-nullable target temperature and setpoint mode, plus an
 * optional Until time.
 */
using System;
using RenleTec.WebApi.Models.EMEA.TemperatureZone.Enums;

namespace RenleTec.WebApi.Models.EMEA.TemperatureZone.Response
{
    public class TemperatureZoneHeatSetpointStatusResponse
    {
        public decimal TargetTemperature { get; set; }
        public TemperatureZoneSetpointMode SetpointMode { get; set; }
        public DateTime? Until { get; set; }
    }
}
