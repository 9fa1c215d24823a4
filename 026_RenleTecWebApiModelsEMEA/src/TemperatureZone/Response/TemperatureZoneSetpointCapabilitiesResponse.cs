using System;
using System.Collections.Generic;
using RenleTec.WebApi.Models.EMEA.TemperatureZone.Enums;
namespace RenleTec.WebApi.Models.EMEA.TemperatureZone.Response
{
    /// <summary>
    /// Setpoint limits and override options of a zone. Values that a client sends are expected to
    /// fall within the Min and Max bounds given here.
    /// </summary>
    public class TemperatureZoneSetpointCapabilitiesResponse
    {
        public TemperatureZoneSetpointCapabilitiesResponse()
        {
        }
                
        /// <summary>
        /// Represent vacation hold options.
        /// </summary>
        public TemperatureZoneVacationHoldCapabilitiesResponse VacationHoldCapabilities { get;  set; }

                
        /// <summary>
        /// Represent maximum heating setpoint.[Celsius]
        /// </summary>
        public decimal MaxHeatSetpoint {  get; set;}

                
        /// <summary>
        /// Represent minimum heating setpoint.[Celsius]
        /// </summary>
        public decimal MinHeatSetpoint {  get; set; }
        /// <summary>
        /// Represent maximum cooling setpoint.[Celsius]
        /// </summary>
        public decimal MaxCoolSetpoint {  get; set;}

        /// <summary>
        /// Represent minimum cooling setpoint.[Celsius]
        /// </summary>
        public decimal MinCoolSetpoint {  get; set; }

        /// <summary>
        /// Represent minimum difference between attribute values [Celsius].
        /// </summary>
        public decimal? SetpointDeadband {  get; set;}

        /// <summary>
        /// Represent minimum step between setpoint values.[Celsius]
        /// </summary>
        public decimal ValueResolution { get; set; }

        /// <summary>
        /// Represent avalibale state for heating.
        /// </summary>
        public bool? CanControlHeat { get; set; }

        /// <summary>
        /// Represent avalibale state for cooling.
        /// </summary>
        public bool? CanControlCool { get; set; }

        /// <summary>
        /// Represent overrides setpoint modes.
        /// </summary>
        public List<TemperatureZoneSetpointMode> AllowedSetpointModes { get; set; }

        /// <summary>
        /// Represent maximum timespan that vacation is allowed.
        /// </summary>
        public TimeSpan MaxDuration {  get; set; }

        /// <summary>
        /// Represent minimum time between vacation-hold options.
        /// </summary>
        public TimeSpan TimingResolution {  get; set;}
    }
}
