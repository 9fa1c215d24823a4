/*
 * Setpoint limits a zone accepts: minimum and maximum heat and cool setpoints, an optional
 * deadband, value and timing resolution, maximum duration, allowed setpoint modes and vacation
 * hold capabilities.
 */
using System;
using System.Collections.Generic;
using RenleTec.WebApi.Models.EMEA.TemperatureZone.Enums;

namespace RenleTec.WebApi.Models.EMEA.TemperatureZone.Response
{
    public class TemperatureZoneSetpointCapabilitiesResponse
    {
        public TemperatureZoneVacationHoldCapabilitiesResponse VacationHoldCapabilities { get; set; }
        public decimal MaxHeatSetpoint { get; set; }
        public decimal MinHeatSetpoint { get; set; }
        public decimal MaxCoolSetpoint { get; set; }
        public decimal MinCoolSetpoint { get; set; }
        /// <summary>
        /// Nullable, unlike the minimum and maximum bounds, so a response can leave the deadband
        /// out.
        /// </summary>
        public decimal? SetpointDeadband { get; set; }
        public decimal ValueResolution { get; set; }
        /// <summary>
        /// Nullable flags; null leaves heat or cool control unstated rather than false.
        /// </summary>
        public bool? CanControlHeat { get; set; }
        public bool? CanControlCool { get; set; }
        public List<TemperatureZoneSetpointMode> AllowedSetpointModes { get; set; }
        public TimeSpan MaxDuration { get; set; }
        public TimeSpan TimingResolution { get; set; }
    }
}
