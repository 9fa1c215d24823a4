/*
 * Holds a thermostat's mode, heat and cool Setpoint objects, an overall status, an optional next
 * time and the vacation hold days.
 */
using System;

namespace RenleTec.WebApi.Models.Responses
{
    public class ThermostatChangeableValues
    {
        public ThermostatMode Mode { get; set; }

        public Setpoint HeatSetpoint { get; set; }
        
        public Setpoint CoolSetpoint { get; set; }
        
        public SetpointStatus Status { get; set; }

        public DateTime? NextTime { get; set; }
        
        public int VacationHoldDays { get; set; }
    }
}
