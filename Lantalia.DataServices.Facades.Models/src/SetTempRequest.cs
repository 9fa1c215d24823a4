namespace Lantalia.DataServices.Facades.Models
{
    using System;
    using DataServices.Facades.Models.Enums;
    using DataServices.Facades.Models.Models;

    /// <summary>
    /// Value and NextTime are nullable, so a setpoint can carry a status without a temperature or a
    /// time. Status is a free string here, not the SetpointStatus enum.
    /// </summary>
    public class Setpoint
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public Setpoint()
        {

        }

        /// <summary>
        /// Setpoint Temperature Value.
        /// </summary>
        public decimal? Value { get; set; }

        /// <summary>
        /// Current Setpoint status flag.
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// Time of the set point change.
        /// </summary>
        public DateTime? NextTime { get; set; }
    }
    /// <summary>
    /// Mode holds DHWOn or DHWOff by name as a string, while SetTempRequest sends the
    /// ThermostatMode enum for the same choice. Status and NextTime repeat fields also found on
    /// HeatSetpoint.
    /// </summary>
    public class ThermostatChangeableValues
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public ThermostatChangeableValues()
        {

        }

        /// <summary>
        /// Thermostat mode DHWOn or DHWOff.
        /// </summary>
        public string Mode { get; set; }

        /// <summary>
        /// Temperature setpoint.
        /// </summary>
        public Setpoint HeatSetpoint { get; set; }

        /// <summary>
        /// Current Setpoint status flag.
        /// </summary>
        public string Status { get; set; }

        /// <summary>
        /// The setpoint's change time.
        /// </summary>
        public DateTime? NextTime { get; set; }
    }

    /// <summary>
    /// IndoorTemperature and the setpoint limits are not nullable and read 0 when absent.
    /// </summary>
    public class ThermostatResponse
    {
        /// <summary>
        /// Default constructor
        /// </summary>
        public ThermostatResponse()
        {

        }

        /// <summary>
        /// Current Temperature.
        /// </summary>
        public decimal IndoorTemperature { get; set; }

        /// <summary>
        /// Minimum temperature setpoint value.
        /// </summary>
        public decimal MinHeatSetpoint { get; set; }

        /// <summary>
        /// Maximum temperature setpoint value.
        /// </summary>
        public decimal MaxHeatSetpoint { get; set; }

        /// <summary>
        /// Thermostat Changeable details.
        /// </summary>
        public ThermostatChangeableValues ChangeableValues { get; set; }
    }

    /// <summary>
    /// Enum fields left unset take their 0 value: Status becomes Scheduled, ThermostatMode becomes
    /// DHWOff and ThermostatType becomes Thermostat.
    /// </summary>
    public class SetTempRequest : AuthorisationTokenBase
    {
        /// <summary>
        /// The Zone Id. The zone which setpoint needs to update.
        /// </summary>
        public string ZoneId { get; set; }

        /// <summary>
        /// The setpoint mode. TemporaryOverride or FollowSchedule.
        /// </summary>
        public SetpointStatus Status { get; set; }

        /// <summary>
        /// Thermostat mode. DHWOn or DHWOff.
        /// </summary>
        public ThermostatMode ThermostatMode { get; set; }

        /// <summary>
        /// Zone type Thermostat or HotWater
        /// </summary>
        public ThermostatModelType ThermostatType { get; set; }

        /// <summary>
        /// The Zone switch time. 
        /// </summary>
        public DateTime? NextTime { get; set; }

        /// <summary>
        /// Target heat setpoint temperature.
        /// </summary>
        public decimal? TargetHeatTemperature { get; set; }

        /// <summary>
        /// Target cool setpoint temperature.
        /// </summary>
        public decimal? TargetCoolTemperature { get; set; }
    }
}
