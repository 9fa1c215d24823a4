/*
 * Copies a zone's data-service model onto a view-facing IZone. The public entry point sets the
 * alert and hot-water flags first, and that flag picks one of two private fillers. Both fillers
 * read the location's current quick action. The non-hot-water filler also reads the heating system
 * type from the injected location settings, so that setting must be current before calls.
 */
using System;
using Lantalia.App.Core.Resources.LocalStrings;
using Lantalia.App.Core.Services;
using Lantalia.App.Core.ViewModels;
using Lantalia.DataServices.Facades.Models.Enums;
using Lantalia.DataServices.Facades.Models.Models;
using ExternalConfigurations;

namespace Lantalia.App.Core.Helpers
{
    public class ZoneValuesSetter : IZoneValuesSetter
    {
        private readonly ILocationSettings _locationSettings;
        public ZoneValuesSetter(ILocationSettings locationSettings)
        {
            _locationSettings = locationSettings;
        }

        /// <summary>
        /// location.QuickActionStatus must be non-null because both fillers dereference it.
        /// </summary>
        public void SetZoneValues(IZone zoneToSet, LocationItemModel location, ZoneItemModel zone){
            zoneToSet.ActiveAlerts = zone.HasAlerts;
            // Set before branching because the non-hot-water filler later reads IsHotWaterCell
            // when deciding whether to display the target temperature.
            zoneToSet.IsHotWaterCell = zone.ThermostatType == ThermostatModelType.HeatingDHW;

            if(zoneToSet.IsHotWaterCell) {
                SetHotWaterZoneValues(zoneToSet, location, zone);
            } else {
                SetNonHotWaterZoneValues(zoneToSet, location, zone);
            }
        }

        private void SetHotWaterZoneValues(IZone zoneToSet, LocationItemModel location, ZoneItemModel zone)
        {
            // A missing reading is replaced by the shared failed-temperature constant instead of
            // being left null.
            zoneToSet.CurrentTemperature = zone.Temperature.HasValue ? Convert.ToDouble(zone.Temperature) : SharedConfig.ConstZoneCurrentTempFailed;
            // Hot-water zones get one of two shared constants, chosen by whether domestic hot
            // water is On. The zone's own target is not used.
            zoneToSet.TargetHeatTemperature = zone.DomesticHotWaterState == ThermostatMode.On ? SharedConfig.ConstHotWaterOn : SharedConfig.ConstHotWaterOff;
            zoneToSet.RoomName = LocalStrings.GenericHotWater;
            zoneToSet.RoomId = zone.Id;
            zoneToSet.QuickActionType = location.QuickActionStatus.QuickAction;
            zoneToSet.OverrideActive = zone.OverrideActive;
            zoneToSet.HoldTemperaturePermanently = zone.HoldTemperaturePermanently;
            zoneToSet.IsTargetTempDisplayed = false;
            zoneToSet.HasBatteryLowAlert = zone.HasBatteryLowAlert;
            zoneToSet.HasSensorFailureAlert = zone.HasSensorFailureAlert;
            zoneToSet.IsAlive = zone.IsAlive;
        }

        private void SetNonHotWaterZoneValues(IZone zoneToSet, LocationItemModel location, ZoneItemModel zone)
        {
            // COL comes from the settings, not from the zone, so every non-hot-water zone of a
            // location gets the same value.
            zoneToSet.IsCollCell = _locationSettings.HeatingSystemType == HeatingSystemType.COL;
            zoneToSet.CollHeatingStatus = !(location.QuickActionStatus.QuickAction == QuickActionType.Disabled);
            zoneToSet.CurrentTemperature = zone.Temperature.HasValue ? Convert.ToDouble(zone.Temperature) : SharedConfig.ConstZoneCurrentTempFailed;
            // zone.Name must be non-null, since it is upper-cased directly.
            zoneToSet.RoomName = zone.Name.ToUpper();
            // Disabled or HeatingOff replaces the zone's target with the system-off constant.
            // Otherwise the zone's own target is used, or null when it has none.
            zoneToSet.TargetHeatTemperature =
                location.QuickActionStatus.QuickAction == QuickActionType.Disabled || location.QuickActionStatus.QuickAction == QuickActionType.HeatingOff
                ? SharedConfig.ConstSystemOff : zone.TargetHeatTemperature.HasValue ? (double)zone.TargetHeatTemperature : (double?) null;
            zoneToSet.TargetCoolTemperature = zone.TargetCoolTemperature.HasValue ? (double)zone.TargetCoolTemperature : (double?) null;
            zoneToSet.GenericTargetTemperatureText = LocalStrings.GenericTargetTemperature;
            zoneToSet.RoomId = zone.Id;
            zoneToSet.QuickActionType = location.QuickActionStatus.QuickAction;
            zoneToSet.OverrideActive = zone.OverrideActive;
            zoneToSet.HoldTemperaturePermanently = zone.HoldTemperaturePermanently;
            zoneToSet.MinHeatPoint = Convert.ToDouble(zone.MinHeatSetpoint);
            zoneToSet.MaxHeatPoint = Convert.ToDouble(zone.MaxHeatSetpoint);
            zoneToSet.MinCoolPoint = Convert.ToDouble(zone.MinCoolSetpoint);
            zoneToSet.MaxCoolPoint = Convert.ToDouble(zone.MaxCoolSetpoint);
            zoneToSet.HasBatteryLowAlert = zone.HasBatteryLowAlert;
            zoneToSet.HasSensorFailureAlert = zone.HasSensorFailureAlert;
            zoneToSet.IsAlive = zone.IsAlive;
            // Here IsHotWaterCell is always false. A non-COL cell shows the target, and a COL cell
            // shows it only when CollHeatingStatus is true, meaning the quick action is not
            // Disabled.
            zoneToSet.IsTargetTempDisplayed = !zoneToSet.IsCollCell ? !zoneToSet.IsHotWaterCell : zoneToSet.CollHeatingStatus;
            // Disabled or HeatingOff hides the target in every case. For example, a non-COL zone
            // under HeatingOff ends false even though the line above gave true.
            if(location.QuickActionStatus.QuickAction == QuickActionType.Disabled || location.QuickActionStatus.QuickAction == QuickActionType.HeatingOff)
                zoneToSet.IsTargetTempDisplayed = false;
        }
    }
}
