/*
 * One zone in the contractor tree: its identity, model and zone type, the measured temperature
 * with an availability flag, its faults, and the heat setpoint with its mode and limits.
 */
using System;
using System.Collections.Generic;
using RenleTec.WebApi.Models.EMEA.Common.Responses;
using RenleTec.WebApi.Models.EMEA.TemperatureZone.Enums;

namespace RenleTec.WebApi.Models.EMEA.Contractor.Responses
{
    public partial class TemperatureZoneDetailContractorResponse
    {
        public string ZoneId { get; set; }

        public int DomainId { get; set; }

        public int Instance { get; set; }

        public TemperatureZoneModelType ModelType { get; set; }

        public TemperatureZoneType ZoneType { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Nullable; read it together with IsTemperatureAvailable.
        /// </summary>
        public decimal? Temperature { get; set; }

        public bool IsTemperatureAvailable { get; set; }

        public List<ActiveFaultResponse> ActiveFaults { get; set; }

        /// <summary>
        /// Nullable, unlike the non-nullable MaxHeatSetpoint and MinHeatSetpoint below.
        /// </summary>
        public decimal? HeatSetpoint { get; set; }

        public TemperatureZoneSetpointMode SetpointMode { get; set; }

        
        public DateTime? Until { get; set; }

        /// <summary>
        /// Non-nullable bounds, so an unset limit stays 0.
        /// </summary>
        public decimal MaxHeatSetpoint { get; set; }

        public decimal MinHeatSetpoint { get; set; }
    }
}
