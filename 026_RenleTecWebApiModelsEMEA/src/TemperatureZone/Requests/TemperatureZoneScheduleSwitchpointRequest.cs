using System;
using RenleTec.WebApi.Models.EMEA.TemperatureZone.Enums;
namespace RenleTec.WebApi.Models.EMEA.TemperatureZone.Requests
{
    /// <summary>
    /// One schedule switchpoint. All fields are nullable, so a request sends only the values that
    /// apply to its zone.
    /// </summary>
    public class TemperatureZoneScheduleSwitchpointRequest
    {
        public TemperatureZoneScheduleSwitchpointRequest()
        {
        }
                
        /// <summary>
        /// Target temperature.
        /// </summary>
        public decimal? TargetTemperature { get; set; }
                
        /// <summary>
        /// Heating setpoint.
        /// </summary>
        public decimal? HeatSetpoint { get; set; }

        /// <summary>
        /// Cooling setpoint.
        /// </summary>
        public decimal? CoolSetpoint { get; set; }

        /// <summary>
        /// Fan mode.
        /// </summary>
        public TemperatureZoneFanMode? FanMode { get; set; }

        /// <summary>
        /// Timeof day in which the settings will be in force.
        /// </summary>        
        public TimeSpan? TimeOfDay { get; set; }
    }
}
