/*
 * Declares the demo account's reads and writes: locations, the quick-action system, setpoints, fan
 * and system modes, zone names and schedules, notification settings, user info, zone and camera
 * orders, time zones, smart-connection vendor data and the weather. Most writes take a request
 * model; a few take plain ids, names or lists.
 */
using System.Collections.Generic;
using Lantalia.DataServices.Facades.Models;
using Lantalia.DataServices.Facades.Models.Enums;
using Lantalia.DataServices.Facades.Models.Models;
using Lantalia.DataServices.Facades.Models.RequestResponses.App;
using Lantalia.DataServices.Facades.Models.RequestResponses.Shared;
using Lantalia.DataServices.Facades.Models.RequestResponses.Web;

namespace Lantalia.DataServices.Facades.Interfaces
{
    /// <summary>
    /// The demo account's data, read and changed by the demo facades.
    /// </summary>
    public interface IDemoService
    {
        List<LocationItemModel> GetAllLocations();
        LocationItemModel GetLocation(string locationId);
        /// <summary>
        /// Locations are found by their string id, here and in GetLocation and GetEvoTouchSystem.
        /// </summary>
        void UpdateLocationInfo(string locationId, UpdateLocationOnlyRequest request);
        QuickActionResponse GetEvoTouchSystem(string locationId);
        void SetQuickAction(QuickActionRequestPutBySystemId quickActionRequest);
        void SetPointTempOnDevice(SetTempRequest setTempRequest);
        void SetFanMode(ZoneFanModeUpdateRequest request);
        void SetSystemMode(ZoneSystemModeUpdateRequest request);
        /// <summary>
        /// The zone is named by its device id.
        /// </summary>
        void SetZoneName(string deviceId, string name);
        LocationWeekScheduleResponse GetLocationSchedule(string locationId);
        ZoneWeekScheduleResponse GetZoneSchedule(string zoneId);
        /// <summary>
        /// A location's schedule is read as a whole week, while a zone's schedule is written as a
        /// list of day schedules.
        /// </summary>
        void UpdateZoneSchedule(string zoneId, List<ScheduleZoneDay> dailySchedules);
        SystemNotificationResponse GetNotificationSettings();
        /// <summary>
        /// Takes the whole settings response, together with the type of change requested.
        /// </summary>
        void SetNotificationSettings(SystemNotificationResponse systemNotificationResponse, SettingsNotificationsRequestType notificationTypeRequest);
        GetUserInfoResponse GetUserInfo();
        void UpdateUserInfo(UpdateUserInfoRequest model);
        void SetPrincipleLocation(string principleLocationId);
        /// <summary>
        /// Zone order and camera order are each read by a key and written with a request model.
        /// </summary>
        ZoneOrderUserDataResponse ZoneOrderForLocations(string key);
        void SetZoneOrderForLocations(UpdateZoneOrderDataRequest userData);
        SecurityCameraOrderUserDataResponse SecurityCameraOrderForLocations(string key);
        void SetSecurityCameraOrderForLocations(UpdateSecurityCameraOrderDataRequest userData);
        List<TimeZoneItemModel> GetTimeZones();
        SmartConnectionVendorData GetAllSmartLocationVendorData();
        void UpdateSmartLocationVendorData(UpdateSmartConnectionVendorDataRequest updateVendorDataRequest);
        /// <summary>
        /// Neither weather call takes a location.
        /// </summary>
        WeatherTodayResponse GetWeatherTodayResponse();
        ForecastResponse GetForecastResponse();
    }
}
