using System;
using RenleTec.WebApi.Models.EMEA.TemperatureZone.Enums;
namespace RenleTec.WebApi.Models.EMEA.TemperatureZone.Response
{
    /// <summary>
    /// The next scheduled switchpoint, stated as an absolute time.
    /// </summary>
    public class TemperatureZoneUpcommingSwitchpointResponse
    {
        public TemperatureZoneUpcommingSwitchpointResponse()
        {
        }
                
        /// <summary>
        /// Time until switchpoint.
        /// </summary>        
        public DateTime Time { get; set; }

        /// <summary>
        /// Target temperature.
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
        /// Fan mode.
        /// </summary>
        public TemperatureZoneFanMode? FanMode { get; set; }
    }
}
