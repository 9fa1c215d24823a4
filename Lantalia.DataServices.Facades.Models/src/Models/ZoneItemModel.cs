namespace Lantalia.DataServices.Facades.Models.Models
{
    using System;
    using System.Collections.Generic;
    using DataServices.Facades.Models.Enums;

    /// <summary>
    /// Snapshot of one zone for the apps. Temperature and both target temperatures are nullable,
    /// but the min and max heat and cool setpoints are plain decimals that read 0 when not filled
    /// in. SetpointDeadband is the smallest gap kept between heating and cooling setpoints: a heat
    /// target of 21 with a deadband of 2 leaves 23 as the lowest cool target. DomesticHotWaterOn is
    /// a double, while DomesticHotWaterState uses ThermostatMode, where DHWOff is 0 and DHWOn is 1.
    /// CurrentFanSetting and FanSettingCanBeChanged are nullable, and AllowedFanSettings starts
    /// null.
    /// </summary>
    public class ZoneItemModel
    {
        /// <summary>
        /// The zone id.
        /// </summary>
        public string Id { get; set; }

        /// <summary>
        /// The zone name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the zone is alive flag.
        /// </summary>
        public bool IsAlive { get; set; }

        /// <summary>
        /// Gets or sets as zone has alerts flag.
        /// </summary>
        public bool HasAlerts { get; set; }

        /// <summary>
        /// Gets or sets as zone has communication alert flag.
        /// </summary>
        public bool HasCommLostAlert { get; set; }

        /// <summary>
        /// Gets or sets as zone has battery low alert flag.
        /// </summary>
        public bool HasBatteryLowAlert { get; set; }

        /// <summary>
        /// Gets or sets as zone has sensor failure flag.
        /// </summary>
        public bool HasSensorFailureAlert { get; set; }

        /// <summary>
        /// Gets the zone indoor temperature.
        /// </summary>
        public decimal? Temperature { get; set; }

        /// <summary>
        /// Gets the zone minimum heat setpoint.
        /// </summary>
        public decimal MinHeatSetpoint { get; set; }

        /// <summary>
        /// Gets the zone maximum heat setpoint.
        /// </summary>
        public decimal MaxHeatSetpoint { get; set; }

        /// <summary>
        /// Gets the zone maximum cool setpoint.
        /// </summary>
        public decimal MaxCoolSetpoint { get; set; }

        /// <summary>
        /// Gets the zone minimum cool setpoint.
        /// </summary>        
        public decimal MinCoolSetpoint { get; set; }

        /// <summary>
        /// Gets the target heat temperature.
        /// </summary>        
        public decimal? TargetHeatTemperature { get; set; }

        /// <summary>
        /// Gets the target cool temperature.
        /// </summary>        
        public decimal? TargetCoolTemperature { get; set; }

        /// <summary>
        /// Gets the minimum temperature difference between heating and cooling setpoints.
        /// </summary>        
        public decimal? SetpointDeadband { get; set; }

        /// <summary>
        /// Gets the zone model.
        /// </summary>
        public ThermostatModelType ThermostatType { get; set; }

        /// <summary>
        /// Get or Set the override active.
        /// Indicate if temperature override is enabled.
        /// </summary>
        public bool OverrideActive { get; set; }

        /// <summary>
        /// Get or Set the hold temperature permanently.
        /// Indicate if hold zone temperature is enabled.
        /// </summary>
        public bool HoldTemperaturePermanently { get; set; }

        /// <summary>
        /// Gets the setpoint status.
        /// </summary>
        public SetpointStatus SetPointStatus { get; set; }

        /// <summary>
        /// Gets or sets The time when heat setpoint will change.
        /// </summary>
        public DateTime? NextHeatSetPointTime { get; set; }

        /// <summary>
        /// NextHeatSetPointTime as "HH:mm", empty when there is none.
        /// </summary>
        public string NextHeatSetPointTimeFormatted { get; set; }

        /// <summary>
        /// Get or Set the domestic hot water status.
        /// Indicate if DHW is on or off.
        /// </summary>
        public double DomesticHotWaterOn { get; set; }

        /// <summary>
        /// Gets the DHW state.
        /// </summary>
        public ThermostatMode DomesticHotWaterState { get; set; }

        /// <summary>
        /// Gets the fan setting.
        /// </summary>
        public FanMode? CurrentFanSetting { get; set; }

        /// <summary>
        /// Gets if the fan setting can be changed.
        /// </summary>
        public bool? FanSettingCanBeChanged { get; set; }

        /// <summary>
        /// Gets the allowed Fan settings.
        /// </summary>
        public List<FanMode> AllowedFanSettings { get; set; }
    }
}
