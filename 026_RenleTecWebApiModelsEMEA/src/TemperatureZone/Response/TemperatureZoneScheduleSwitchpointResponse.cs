using System;
using RenleTec.WebApi.Models.EMEA.TemperatureZone.Enums;
namespace RenleTec.WebApi.Models.EMEA.TemperatureZone.Response
{
    /// <summary>
    /// One switchpoint in a returned schedule. Only TimeOfDay is always present.
    /// </summary>
    public class TemperatureZoneScheduleSwitchpointResponse
    {
        public TemperatureZoneScheduleSwitchpointResponse()
        {
        }
                
        /// <summary>
        /// Temperature in zone.
        /// </summary>
        public decimal? Temperature { get; set; }
                
        /// <summary>
        /// Heating setpoint.
        /// </summary>
        public decimal? HeatSetpoint { get; set; }

        /// <summary>
        /// Cooling setpoint.
        /// </summary>
        public decimal? CoolSetpoint { get; set; }

        /// <summary>
        /// Zone fan mode.
        /// </summary>
        public TemperatureZoneFanMode? FanMode { get; set; }

        /// <summary>
        /// Time when setpoint ends.
        /// </summary>
        public TimeSpan TimeOfDay { get; set; }

    }
}
