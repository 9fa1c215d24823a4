/*
 * Shows the zones of one location as a list of ZoneViewModel rows, and opens a zone's schedule.
 * Init copies the navigation Parameters into properties. UpdateZoneInformation, an override of the
 * base class, turns each zone of a LocationItemModel into a row. Heating zones get temperatures,
 * setpoint limits and display text shaped by the location's quick action, while the domestic hot
 * water zone gets a hot water row with an on/off status. The method then replaces Rooms, stores
 * the active faults, tells the toolbar whether to show the active alerts icon, and publishes
 * LocationsFinishedLoadingMessage when anything listens for it. ShowScheduleViewModel looks its
 * zone up in that Rooms list.
 */
using System;
using MvvmCross.Platform;
using MvvmCross.Core.ViewModels;
using System.Collections.Generic;
using System.Linq;
using MvvmCross.Plugins.Messenger;
using Jallavik.Localisation;
using Jallavik.Utilities;
using Lantalia.App.Core.CacheManager;
using Lantalia.App.Core.Enums;
using Lantalia.App.Core.Helpers;
using Lantalia.App.Core.Messages;
using Lantalia.App.Core.Services;
using Lantalia.App.Core.ViewModels.Schedule;
using Lantalia.DataServices.Facades.Models;
using Lantalia.DataServices.Facades.Models.Enums;
using Lantalia.DataServices.Facades.Models.Models;
using ExternalConfigurations;

namespace Lantalia.App.Core.ViewModels
{
    public class RoomListViewModel : LocationBaseViewModel
    {
        private readonly IMvxMessenger _mvxMessenger;

        public RoomListViewModel()
        {
            // The messenger is resolved from the Mvx container at construction, so it must be
            // registered before this view model is created.
            _mvxMessenger = Mvx.Resolve<IMvxMessenger>();
        }

        /// <summary>
        /// Navigation arguments for Init. ZoneId is matched as a string against each row's RoomId
        /// in ShowScheduleViewModel.
        /// </summary>
        public class Parameters
        {
            public string LocationId { get; set; }

            public string ZoneId { get; set; }

            public string ZoneName { get; set; }

            public bool IsHotWaterCell { get; set; }

            public QuickActionType QuickAction { get; set; }
        }

        public void Init(Parameters parameters)
        {
            LocationId = parameters.LocationId;
            ZoneId = parameters.ZoneId;
            ZoneName = parameters.ZoneName;
            IsHotWaterCell = parameters.IsHotWaterCell;
            QuickAction = parameters.QuickAction;
        }

        public string ZoneId { get; set; }

        public string ZoneName { get; set; }

        public bool IsHotWaterCell { get; set; }

        public QuickActionType QuickAction { get; set; }

        public void CloseView()
        {
            Close(this);
        }

        public async void ShowScheduleViewModel()
        {
            // The schedule screen opens only when the cache reports schedules for the zone and
            // the zone is in Rooms; otherwise an error popup is shown.
            var hasSchedules = await Mvx.Resolve<IScheduleCacheService>().LocationHasSchedules(ZoneId);
            // Rows get RoomId from zone.Id, so this finds the row for this view's own zone.
            // FirstOrDefault yields null when Rooms has no such row, which sends control to the
            // error popup.
            var zoneRoom = Rooms.FirstOrDefault(r => r.RoomId == ZoneId);
            if (hasSchedules && zoneRoom != null)
            {
                // Track 
                if (IsHotWaterCell)
                {
                    // Schedule taps are tracked under separate categories and labels for hot water
                    // and heating zones.
                    _mvxMessenger.Publish(new AnalyticsTrackEventMessage(this, "DHW", "On click", "DHWScheduleClick"));
                }
                else
                {
                    _mvxMessenger.Publish(new AnalyticsTrackEventMessage(this, "Zone", "On click", "ZoneScheduleClick"));
                }

                // ZoneName and both heat points come from the entry in Rooms whose RoomId equals
                // ZoneId.
                ShowViewModel<ScheduleZoneDetailViewModel>(new ScheduleZoneDetailViewModel.Parameters
                {
                    ZoneId = ZoneId,
                    ZoneName = zoneRoom.RoomName,
                    IsHotWaterDevice = IsHotWaterCell,
                    MinHeatPoint = zoneRoom.MinHeatPoint,
                    MaxHeatPoint = zoneRoom.MaxHeatPoint,
                    SystemMode = QuickAction
                });
            }
            else
            {
                // Title and message are localisation keys resolved through Local().
                Mvx.Resolve<IAlert>().ShowAlert(
                                    "ZoneScheduleNoDataError".Local(),
                                    "ZoneScheduleNoDataErrorMessage".Local(),
                                    AlertPopupType.OKSettingFailed
                                    );
            }
        }

        protected override void UpdateZoneInformation(LocationItemModel location)
        {
            var zones = location.Zones;
            var roomList = new List<ZoneViewModel>();

            for (var index = 0; index < zones.Count(); index++)
            {
                // Each pass takes the zone at position index. A null entry is skipped, so it gets
                // no row.
                var zone = zones.Skip(index).FirstOrDefault();
                if (zone == null)
                {
                    continue;
                }
                // If building a row throws, for example in a conversion, that zone is left out and
                // the loop goes on with the next zone.
                try
                {
                    // Every thermostat type other than DomesticHotWater becomes a heating row.
                    if (zone.ThermostatType != ThermostatModelType.DomesticHotWater)
                    {
                        // Under HeatingOff or EmergencyHeating, TargetHeatTemperature becomes
                        // SharedConfig.ConstSystemOff and DesiredTempText becomes localized off
                        // text instead of the zone's setpoint. A missing measured temperature
                        // becomes SharedConfig.ConstZoneCurrentTempFailed. CollHeatingStatus is
                        // false only for HeatingOff, and IsCollCell holds only when the heating
                        // system type is CombiCondensingNew.
                        var room = new ZoneViewModel
                            {
                                IsHotWaterCell = false,
                                IsCollCell = LocationSettings.HeatingSystemType == HeatingSystemType.CombiCondensingNew,
                                CollHeatingStatus = location.QuickActionStatus.QuickAction == QuickActionType.HeatingOff ? false : true,
                                CurrentTemperature = zone.Temperature.HasValue ? Convert.ToDouble(zone.Temperature) : SharedConfig.ConstZoneCurrentTempFailed,
                                RoomName = zone.Name.ToUpper(),
                                TargetHeatTemperature =
                                            location.QuickActionStatus.QuickAction == QuickActionType.HeatingOff || location.QuickActionStatus.QuickAction == QuickActionType.EmergencyHeating
                                                ? SharedConfig.ConstSystemOff
                                                : zone.TargetHeatTemperature.HasValue ? (double)zone.TargetHeatTemperature.Value : (double?)null,
                                TargetCoolTemperature =
                                            zone.TargetCoolTemperature.HasValue ? (double)zone.TargetCoolTemperature.Value : (double?)null,
                                GenericTargetTemperatureText = LanguageExtensions.Local("GenericTargetTemperature"),
                                RoomId = zone.Id,
                                QuickActionType = location.QuickActionStatus.QuickAction,
                                OverrideActive = zone.OverrideActive,
                                HoldTemperaturePermanently = zone.HoldTemperaturePermanently,
                                MinHeatPoint = Convert.ToDouble(zone.MinHeatSetpoint),
                                MaxHeatPoint = Convert.ToDouble(zone.MaxHeatSetpoint),
                                MinCoolPoint = Convert.ToDouble(zone.MinCoolSetpoint),
                                MaxCoolPoint = Convert.ToDouble(zone.MaxCoolSetpoint),
                                SetpointDeadband = (double?)zone.SetpointDeadband,
                                DesiredTempText = location.QuickActionStatus.QuickAction == QuickActionType.HeatingOff
                                ? LanguageExtensions.Local("RoomViewCollHeatingOffTitle")
                                : location.QuickActionStatus.QuickAction == QuickActionType.EmergencyHeating
                                    ? LanguageExtensions.Local("QuickActionTypeHeatingOff")
                                    : StringUtils.ToTempString(Convert.ToDouble(zone.TargetHeatTemperature)),
                                ActiveAlerts = zone.HasAlerts,
                                HasCommLostAlert = zone.HasCommLostAlert,
                                HasBatteryLowAlert = zone.HasBatteryLowAlert,
                                HasSensorFailureAlert = zone.HasSensorFailureAlert,
                                IsAlive = zone.IsAlive
                            };

                        // For an IsCollCell row the target shows only while CollHeatingStatus is
                        // true. Otherwise it shows because heating rows are never hot water rows,
                        // so !IsHotWaterCell is true here.
                        room.IsTargetTempDisplayed = room.IsCollCell ? room.CollHeatingStatus : !room.IsHotWaterCell;

                        // This check reads LocalQuickActionType rather than the location's quick
                        // action used above, and it can hide the target even after the line above
                        // showed it.
                        if (LocalQuickActionType == QuickActionType.HeatingOff || LocalQuickActionType == QuickActionType.EmergencyHeating)
                        {
                            room.IsTargetTempDisplayed = false;
                        }

                        // The zone's setpoint status is converted to SetpointStatus by its name.
                        var initialStatus = Enum<SetpointStatus>.Parse(zone.SetPointStatus.ToString());
                        // ActiveUntil is set only when neither Frostprotect nor EmergencyHeating
                        // is active and the zone has neither a temporary nor a permanent override.
                        // Otherwise the row keeps whatever default the type gives it.
                        if (LocalQuickActionType != QuickActionType.Frostprotect &&
                            LocalQuickActionType != QuickActionType.EmergencyHeating &&
                            (initialStatus != SetpointStatus.PermanentOverride && initialStatus != SetpointStatus.TemporaryOverride))
                        {
                            if (zone.NextHeatSetPointTime != null)
                            {
                                // The next setpoint time is shifted by the location's
                                // TimeOffsetMinutes before formatting. For example, 06:30 with an
                                // offset of 60 shows 07:30.
                                DateTime nextTime = zone.NextHeatSetPointTime.Value.AddMinutes(LocationSettings.TimeOffsetMinutes);
                                room.ActiveUntil = nextTime.ToString("HH:mm");
                            }
                        }

                        roomList.Add(room);
                    }
                    else
                    {
                        // Hot water rows never display a target. Their target value is
                        // SharedConfig.ConstHotWaterOn or ConstHotWaterOff, chosen by the on/off
                        // state, and their name is the localized GenericHotWater text rather than
                        // the zone's name.
                        var room = new ZoneViewModel
                            {
                                IsHotWaterCell = true,
                                CurrentTemperature = zone.Temperature.HasValue ? Convert.ToDouble(zone.Temperature) : SharedConfig.ConstZoneCurrentTempFailed,
                                TargetHeatTemperature = zone.DomesticHotWaterState == ThermostatMode.On ? SharedConfig.ConstHotWaterOn : SharedConfig.ConstHotWaterOff,
                                RoomName = LanguageExtensions.Local("GenericHotWater"),
                                RoomId = zone.Id,
                                QuickActionType = location.QuickActionStatus.QuickAction,
                                OverrideActive = zone.OverrideActive,
                                HoldTemperaturePermanently = zone.HoldTemperaturePermanently,
                                IsTargetTempDisplayed = false,
                                ActiveAlerts = zone.HasAlerts,
                                HasCommLostAlert = zone.HasCommLostAlert,
                                HasBatteryLowAlert = zone.HasBatteryLowAlert,
                                HasSensorFailureAlert = zone.HasSensorFailureAlert,
                                IsAlive = zone.IsAlive
                            };

                        // The status is parsed by name, ignoring case. Unlike the heating branch,
                        // EmergencyHeating does not block ActiveUntil here; only Frostprotect and
                        // the two override statuses do.
                        var parseStatus = (SetpointStatus)Enum.Parse(typeof(SetpointStatus), zone.SetPointStatus.ToString(), true);
                        if (LocalQuickActionType != QuickActionType.Frostprotect && (parseStatus != SetpointStatus.TemporaryOverride && parseStatus != SetpointStatus.PermanentOverride))
                        {
                            if (zone.NextHeatSetPointTime != null)
                            {
                                var dateTime = zone.NextHeatSetPointTime.Value.AddMinutes(LocationSettings.TimeOffsetMinutes);
                                room.ActiveUntil = dateTime.ToString("HH:mm");
                                // OverrideActiveUntil keeps the full shifted DateTime. In this
                                // method only hot water rows receive it.
                                room.OverrideActiveUntil = dateTime;
                            }
                        }

                        // Add Hot Water status
                        var isHotWaterOn = (zone.DomesticHotWaterState == ThermostatMode.On);
                        // DhwOn only when the state is ThermostatMode.On; any other mode gives
                        // DhwOff.
                        room.HotWaterStatus = isHotWaterOn ? DhwStatus.DhwOn : DhwStatus.DhwOff;

                        room.HotWaterStatus= zone.DomesticHotWaterState == ThermostatMode.On ? DhwStatus.DhwOn : DhwStatus.DhwOff;

                        roomList.Add(room);
                    }
                }
                catch (Exception)
                {
                }

            }

            // Rooms is replaced by the new list once all zones are processed. Its order follows
            // the zones, and skipped zones are absent.
            Rooms = roomList;
            AllActiveFaults = location.AllActiveFaults;

            // The active alerts icon is turned on when the location has any active fault and off
            // otherwise. A failure while checking or publishing is ignored, so the finished
            // loading step below still runs.
            try
            {
                if (AllActiveFaults.Any())
                {
                    _mvxMessenger.Publish(new ToolbarIconUpdateMessage(this, ToolbarButtonType.ActiveAlerts, true));
                }
                else
                {
                    _mvxMessenger.Publish(new ToolbarIconUpdateMessage(this, ToolbarButtonType.ActiveAlerts, false));
                }
            }
            catch
            {
            }

            // Publishing is skipped when nothing subscribes to LocationsFinishedLoadingMessage.
            // The flag sent is the inverse of QuickActionIsActive.
            if (_mvxMessenger.HasSubscriptionsFor<LocationsFinishedLoadingMessage>())
            {
                _mvxMessenger.Publish(new LocationsFinishedLoadingMessage(!QuickActionIsActive, this));
            }
        }
    }
}
