/*
 * Thermostat state responses. SpecialModes holds two optional flags. ThermostatResponse gives a
 * units string and indoor and outdoor temperatures. It also gives allowed modes, a deadband and
 * min/max heat and cool setpoints. It adds nullable heat and cool rates, the changeable values,
 * smart-away data, an equipment output status string and an optional vacation hold.
 */
using System.Collections.Generic;

namespace RenleTec.WebApi.Models.Responses
{
    /// <summary>
    /// Either flag can be null, separate from true or false.
    /// </summary>
    public class SpecialModes
    {
        public bool? AutoChangeoverActive { get; set; }

        public bool? EmergencyHeatActive { get; set; }
    }

    public class ThermostatResponse
    {
        public string Units { get; set; }

        public decimal IndoorTemperature { get; set; }
        
        public decimal OutdoorTemperature { get; set; }

        public List<string> AllowedModes { get; set; }

        public decimal Deadband { get; set; }

        public decimal MinHeatSetpoint { get; set; }

        public decimal MaxHeatSetpoint { get; set; }
        
        public decimal MinCoolSetpoint { get; set; }

        public decimal MaxCoolSetpoint { get; set; }
        
        /// <summary>
        /// Rates are nullable doubles, while temperatures and setpoint limits are non-nullable
        /// decimals.
        /// </summary>
        public double? CoolRate { get; set; }

        public double? HeatRate { get; set; }

        public ThermostatChangeableValues ChangeableValues { get; set; }
        
        public SmartAwayResponse SmartAway { get; set; }
        
        public string EquipmentOutputStatus { get; set; }
        
        /// <summary>
        /// Declared as a nullable short, a separate member from the int VacationHoldDays held in
        /// ChangeableValues.
        /// </summary>
        public short? VacationHold { get; set; }
    }
}
