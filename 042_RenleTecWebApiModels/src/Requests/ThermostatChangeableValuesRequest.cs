using RenleTec.WebApi.Models.Responses;

namespace RenleTec.WebApi.Models.Requests
{
    public class ThermostatChangeableValuesRequest
    {
        /// <summary>
        /// Current thermostat mode
        /// </summary>
        public ThermostatMode Mode { get; set; }


        /// <summary>
        /// The heat setpoint
        /// </summary>
        public Setpoint HeatSetpoint { get; set; }

        
        /// <summary>
        /// The cool setpoint
        /// </summary>
        public Setpoint CoolSetpoint { get; set; }
        
        /// <summary>
        /// Hold status to apply with the setpoints.
        /// </summary>
        public SetpointStatus Status { get; set; }

        public System.DateTime? NextTime { get; set; }
        
        /// <summary>
        /// Only has meaning when Status requests a vacation hold.
        /// </summary>
        public int VacationHoldDays { get; set; }
    }
}
