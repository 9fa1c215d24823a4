/*
 * Serves a fixed set of demo heating locations, zones, weekly schedules, user details,
 * notification settings, zone and camera orderings, vendor data and weather through IDemoService,
 * all held in memory. The constructor fills the fields from static generator properties, and
 * because _devices builds a new dictionary on every read, each generator call yields fresh zone
 * objects. Lookups scan the lists by string id with LINQ, and setters change the found objects in
 * place. _locations and _locationSystems hold separate zone objects, so zone edits made through
 * _locationSystems do not show in location data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Honeywell.DataServices.Tc.Facade.Models.Cameras;
using Honeywell.DataServices.Tc.Facade.Models.Cameras.Models;
using Newtonsoft.Json;
using Jallavik.Utilities;
using Lantalia.DataServices.Facades.Interfaces;
using Lantalia.DataServices.Facades.Models;
using Lantalia.DataServices.Facades.Models.Enums;
using Lantalia.DataServices.Facades.Models.Models;
using Lantalia.DataServices.Facades.Models.RequestResponses.App;
using Lantalia.DataServices.Facades.Models.RequestResponses.Shared;
using Lantalia.DataServices.Utilities;


namespace Lantalia.DataServices.Facades.Demo.AppFacade
{
    /// <inheritdoc cref="IDemoService"/>
    public class DemoService : IDemoService
    {
        #region Private Instances

        /// <summary>
        /// Static, so the most recently constructed instance sets it for every instance.
        /// GetInitialSecurityCameraOrders reads it, so a DemoService must have been constructed
        /// before any camera ordering is generated.
        /// </summary>
        private static ISecurityDemoService _securityDemoService;
        /// <summary>
        /// Per-instance copy of the seven seeded locations, with ids "0" to "6". GetAllLocations
        /// hands out this same list, and UpdateLocationInfo and SetPrincipleLocation edit its items
        /// in place.
        /// </summary>
        private List<LocationItemModel> _locations;
        /// <summary>
        /// Per-instance heating systems, one for each seeded location. Every zone lookup and zone
        /// change (temperature, name, fan, system mode, quick action) goes through these zone
        /// objects, not through the Zones of _locations.
        /// </summary>
        private List<QuickActionResponse> _locationSystems;
        /// <summary>
        /// Built once per instance, so the random first name stays fixed for the life of the
        /// instance. UpdateUserInfo overwrites it field by field.
        /// </summary>
        private GetUserInfoResponse _userInfo;
        /// <summary>
        /// Static and shared by all instances. Each constructor call replaces it with fresh
        /// defaults, which discards settings changed through any earlier instance.
        /// </summary>
        private static SystemNotificationResponse _systemNotificationSettings;
        /// <summary>
        /// Seeded once per instance from GetInitialSchedule. UpdateZoneSchedule replaces the daily
        /// schedules of one zone inside this list.
        /// </summary>
        private List<LocationSchedule> _schedules;
        /// <summary>
        /// Static list of comma-joined zone-id orderings keyed "0" to "6". The constructor reseeds
        /// it, and SetZoneOrder replaces the whole list on each update.
        /// </summary>
        private static List<ZoneOrderUserDataModel> _zoneOrderResponses;
        /// <summary>
        /// Static and left null until the first SecurityCameraOrderForLocations call, which
        /// generates it. SetSecurityCameraOrder can also set it before that.
        /// </summary>
        private static List<ZoneOrderUserDataModel> _securityCameraOrderResponses;
        /// <summary>
        /// Static flag that SetQuickAction sets on every call. It is true only while the last quick
        /// action applied was Away, and it decides whether hot-water zones are switched off or
        /// restored.
        /// </summary>
        private static bool _awayActive;
        /// <summary>
        /// Holds either "DHWOff" or "DHWOn", written when Away switches hot water off. The next
        /// non-Away quick action reads it back to restore the state. One value serves all hot-water
        /// zones in all systems.
        /// </summary>
        private static string _prevHotWaterState;
        /// <summary>
        /// Per-instance vendor data, seeded with smart-connection settings for locations "0" and
        /// "1". UpdateSmartLocationVendorData replaces its Locations list.
        /// </summary>
        private SmartConnectionVendorData _smartConnectionVendorData;
        /// <summary>
        /// Seed value that the constructor gives PrincipleLocation. PrincipleLocationForAccount
        /// returns it until SetPrincipleLocation is called.
        /// </summary>
        private const string _defaultPrincipleLocation = "first";
        private string _principleLocation;



        #endregion

        /// <summary>
        /// <see cref="DemoService(ISecurityDemoService)"/>
        /// </summary>
        /// <param name="securityDemoService"><see cref="ISecurityDemoService"/></param>
        public DemoService(ISecurityDemoService securityDemoService)
        {
            // Assigned before any other field so the static service is in place for the later
            // camera-order generation. Every constructor call replaces the previous service.
            _securityDemoService = securityDemoService;
            // Each generator property below runs fresh on access, so every field gets new object
            // graphs that no other instance shares. The exceptions are the static fields, which
            // this constructor overwrites for all instances.
            _locations = GetLocationDemoData;
            _locationSystems = GetInitialLocationSystem;
            _zoneOrderResponses = GetInitialZoneOrders;
            _userInfo = GetInitialUserInfo;
            // Only the backing field is set. Location IsDefault flags are left as seeded, with
            // location "0" flagged, until SetPrincipleLocation is called.
            PrincipleLocation = _defaultPrincipleLocation;
            _systemNotificationSettings = GetSystemNotificationSettings;
            _schedules = GetInitialSchedule;
            _smartConnectionVendorData = GetSmartConnectionVendorData;
        }

        #region Private variables

        /// <summary>
        /// Plain wrapper over _principleLocation with no checks. Any string, including one that
        /// matches no location id, is accepted.
        /// </summary>
        private string PrincipleLocation
        {
            get => _principleLocation;
            set => _principleLocation = value;
        }

        #endregion

        #region IDemoService Implementation

        /// <inheritdoc cref="IDemoService.GetAllLocations"/>
        public List<LocationItemModel> GetAllLocations()
        {
            // Returns the live list rather than a copy, so changes a caller makes to its items
            // show in later reads and in UpdateLocationInfo.
            return _locations;
        }

        /// <inheritdoc cref="IDemoService.GetDevicesByLocation"/>
        public List<ZoneItemModel> GetDevicesByLocation(string locationId)
        {
            // Built from fresh seed zones on every call, so the result does not reflect names,
            // temperatures or modes changed through _locationSystems. Ids outside "0" to "6" get
            // the single failover zone, and a non-numeric id makes Convert.ToInt32 throw
            // FormatException.
            return GetMockZones(locationId);
        }

        /// <inheritdoc cref="IDemoService.GetLocationSchedule"/>
        public LocationWeekScheduleResponse GetLocationSchedule(string locationId)
        {
            // Looks up the location's schedule by id and passes it through DeepCopy before taking
            // its ZoneSchedules. An id not found in _schedules leaves FirstOrDefault returning
            // null.
            return new LocationWeekScheduleResponse
            {
                ZoneSchedules = _schedules
                    .FirstOrDefault(x => x.LocationId == locationId)
                    .DeepCopy()
                    .ZoneSchedules
            };
        }

        /// <inheritdoc cref="IDemoService.GetZoneSchedule"/>
        public ZoneWeekScheduleResponse GetZoneSchedule(string zoneId)
        {
            // Flattens the zone schedules of every location and takes the first zone whose id
            // matches. The seeded zone ids are distinct across locations, so the location does not
            // need to be given.
            return new ZoneWeekScheduleResponse
            {
                DailySchedules = _schedules
                                .SelectMany(x => x.ZoneSchedules)
                                .FirstOrDefault(x => x.ZoneId == zoneId)
                                .DeepCopy()
                                .DailySchedules
            };
        }

        /// <inheritdoc cref="IDemoService.UpdateZoneSchedule"/>
        public void UpdateZoneSchedule(string zoneId, List<ScheduleZoneDay> dailySchedules)
        {
            // First, not FirstOrDefault, so zoneId must exist in the seeded schedules. An unknown
            // id throws InvalidOperationException here, before the try below is entered.
            var zone = _schedules.SelectMany(x => x.ZoneSchedules).First(x => x.ZoneId == zoneId);

            try
            {
                // Stores the caller's list reference as the zone's daily schedules.
                // GetZoneSchedule and GetLocationSchedule then read it through DeepCopy.
                zone.DailySchedules = dailySchedules;
            }
            catch (NullReferenceException)
            {
            }
        }

        /// <inheritdoc cref="IDemoService.GetEvoTouchSystem"/>
        public QuickActionResponse GetEvoTouchSystem(string locationId)
        {
            // Returns the live system object, or null when no system carries that location id.
            return _locationSystems.FirstOrDefault(x => x.LocationId == locationId);
        }

        /// <inheritdoc cref="IDemoService.GetLocation"/>
        public LocationItemModel GetLocation(string locationId)
        {
            // Returns the live location object from _locations, or null for an unknown id.
            return _locations.FirstOrDefault(x => x.Id == locationId);
        }

        /// <inheritdoc cref="IDemoService.UpdateLocationInfo"/>
        public void UpdateLocationInfo(string locationId, UpdateLocationOnlyRequest request)
        {
            // locationId must match a seeded location. For any other id, location is null and the
            // first property assignment throws NullReferenceException, since nothing here catches
            // it.
            LocationItemModel location = _locations.FirstOrDefault(x => x.Id == locationId);
            location.Name = request.Name;
            location.StreetAddress = request.StreetAddress;
            location.City = request.City;
            location.Postcode = request.Postcode;
            location.Country = request.CountryId;
            // Enum<TypeOfBuilding>.Parse turns the request's location-type string into the
            // building enum stored on the location.
            location.Type = Enum<TypeOfBuilding>.Parse(request.LocationType);
            location.TimeZoneId = request.TimeZone;
            // The zone's name and offset come from the time zone list, the offset with the demo's
            // summer hour as its own locations have it.
            var timeZone = GetTimeZones().First(x => x.TimeZoneId == request.TimeZone);
            location.TimeZoneDisplayName = timeZone.DisplayName;
            // Example: a zone with OffsetMinutes 60 that supports daylight saving, read while the
            // server clock is in summer time, gets 60 + 60 = 120. The same zone in winter gets 60.
            // A zone without daylight saving always gets only its base offset.
            location.TimeOffset = timeZone.OffsetMinutes + (timeZone.SupportsDaylightSavingTime ? TimeOffset() : 0);
        }

        #region Demo user Information

        /// <summary>
        /// Chooses a first name at random for the demo user. GetInitialUserInfo calls it once per
        /// constructed instance.
        /// </summary>
        private static string GetDemoName()
        {
            var names = new List<string>
            {
                "Alex",
                "Blair",
                "Casey",
                "Dana",
                "Ellis",
                "Frankie",
                "Harper",
                "Jordan",
                "Morgan",
                "Quinn",
                "Robin"

            };

            // A new Random is created on each call. GetDemoName runs only once per instance, so
            // the first name can differ from one instance to the next.
            var rnd = new Random();

            // Next(Count) returns an index from 0 to Count - 1, so every name in the list can be
            // picked and none lies out of range.
            return names[rnd.Next(names.Count)];
        }

        /// <summary>
        /// Recomputed on every access, each time with a fresh random first name. The constructor
        /// reads it once into _userInfo. The other fields are constants, and UserId matches the one
        /// in the vendor data.
        /// </summary>
        private static GetUserInfoResponse GetInitialUserInfo => new GetUserInfoResponse()
        {
            City = "Glasgow",
            CountryId = Models.Enums.Country.Uk,
            FirstName = GetDemoName(),
            LastName = "Bloggs",
            StreetAddress = "1 Demo Street",
            UserId = "123456789",
            UserLanguage = Models.Enums.UserLanguage.EnGb,
            Username = "joe.bloggs@mail.example",
            Postcode = "AB1 2CD"
        };

        #endregion

        #region System Notifications

        /// <summary>
        /// Default alert settings: communication-task, gateway and thermostat alerts are enabled,
        /// the EvoHome alert is disabled, and only the thermostat alert has a non-zero delay of 60
        /// minutes.
        /// </summary>
        private static SystemNotificationResponse GetSystemNotificationSettings => new SystemNotificationResponse
        {
            IsCommTaskFailureEnabled = true,
            CommTaskFailureMinutes = 0,
            IsGatewayCommunicationLostEnabled = true,
            GatewayCommunicationLostMinutes = 0,
            IsEvoHomeCommunicationLostEnabled = false,
            EvoHomeCommunicationLostMinutes = 0,
            IsThermostatAlertEnabled = true,
            ThermostatAlertMinutes = 60
        };

        /// <inheritdoc cref="IDemoService.GetNotificationSettings"/>
        public SystemNotificationResponse GetNotificationSettings()
        {
            // Returns the shared static object itself, so a caller that edits it changes the
            // settings seen by every instance.
            return _systemNotificationSettings;
        }

        /// <inheritdoc cref="IDemoService.SetNotificationSettings"/>
        public void SetNotificationSettings(
            SystemNotificationResponse systemNotificationResponse,
            SettingsNotificationsRequestType notificationTypeRequest)
        {
            // Copies only the enabled flag and the minutes of the one alert type named in the
            // request. The other three alert types keep their stored values, whatever the request
            // holds for them.
            switch (notificationTypeRequest)
            {
                case SettingsNotificationsRequestType.Gateway:
                    _systemNotificationSettings.IsGatewayCommunicationLostEnabled =
                        systemNotificationResponse.IsGatewayCommunicationLostEnabled;
                    _systemNotificationSettings.GatewayCommunicationLostMinutes =
                        systemNotificationResponse.GatewayCommunicationLostMinutes;
                    break;

                case SettingsNotificationsRequestType.EvoHome:
                    _systemNotificationSettings.IsEvoHomeCommunicationLostEnabled =
                        systemNotificationResponse.IsEvoHomeCommunicationLostEnabled;
                    _systemNotificationSettings.EvoHomeCommunicationLostMinutes =
                        systemNotificationResponse.EvoHomeCommunicationLostMinutes;
                    break;

                case SettingsNotificationsRequestType.CommTaskFailure:
                    _systemNotificationSettings.IsCommTaskFailureEnabled =
                        systemNotificationResponse.IsCommTaskFailureEnabled;
                    _systemNotificationSettings.CommTaskFailureMinutes =
                        systemNotificationResponse.CommTaskFailureMinutes;
                    break;

                case SettingsNotificationsRequestType.ThermostatAlert:
                    _systemNotificationSettings.IsThermostatAlertEnabled =
                        systemNotificationResponse.IsThermostatAlertEnabled;
                    _systemNotificationSettings.ThermostatAlertMinutes =
                        systemNotificationResponse.ThermostatAlertMinutes;
                    break;

                default:
                    // Any request type not handled above is rejected with
                    // ArgumentOutOfRangeException before any setting is changed.
                    throw new ArgumentOutOfRangeException(nameof(notificationTypeRequest));
            }
        }

        #endregion

        /// <inheritdoc cref="IDemoService.SetFanMode"/>
        public void SetFanMode(ZoneFanModeUpdateRequest request)
        {
            // Finds the system whose zones include request.ZoneId. If none matches, the call ends
            // without changing anything.
            Models.Enums.FanMode fanMode = request.FanMode;
            QuickActionResponse locationTouchSytem =
                _locationSystems.FirstOrDefault(x => x.Zones.FirstOrDefault(z => z.Id == request.ZoneId) != null);

            if (locationTouchSytem != null)
            {
                // The setting is written to the system's first zone. In the seed data, the
                // locations whose zones carry fan settings each have exactly one zone.
                locationTouchSytem.Zones[0].CurrentFanSetting = fanMode;
            }
        }

        /// <inheritdoc cref="IDemoService.SetSystemMode"/>
        public void SetSystemMode(ZoneSystemModeUpdateRequest request)
        {
            // Cool target given to a single-zone system when it moves to a mode other than
            // Schedule or HeatingOff and has no cool target yet.
            int tempInCelsius = 22;
            QuickActionType quickActionType = request.SystemMode;
            QuickActionResponse evoTouchSystem =
                _locationSystems.FirstOrDefault(x => x.Zones.FirstOrDefault(z => z.Id == request.ZoneId) != null);

            if (evoTouchSystem != null)
            {
                // The mode is recorded on the whole system before its zones are checked, so
                // multi-zone systems also change mode.
                evoTouchSystem.QuickActionType = request.SystemMode;

                // Cool targets are changed only when the system has exactly one zone. In the seed
                // data these are locations "2", "3", "5" and "6".
                if (evoTouchSystem.Zones.Count == 1)
                {
                    ZoneItemModel primaryZoneItemModel = evoTouchSystem.Zones.FirstOrDefault();
                    if (primaryZoneItemModel != null)
                    {
                        switch (quickActionType)
                        {
                            // Schedule and HeatingOff clear the cool target. Example: switching
                            // location "3" to Schedule leaves its single zone with
                            // TargetCoolTemperature null.
                            case QuickActionType.Schedule:
                            case QuickActionType.HeatingOff:
                                primaryZoneItemModel.TargetCoolTemperature = null;
                                break;
                            // Other modes keep any cool target already set and only fill in 22
                            // when none exists. Repeating a mode therefore never overwrites a
                            // target the user chose.
                            default:
                                if (primaryZoneItemModel.TargetCoolTemperature == null)
                                {
                                    primaryZoneItemModel.TargetCoolTemperature = (decimal)tempInCelsius;
                                }
                                break;
                        }
                    }
                }
            }
        }

        /// <inheritdoc cref="IDemoService.UpdateUserInfo"/>
        public void UpdateUserInfo(UpdateUserInfoRequest model)
        {
            // Copies every editable field from the request onto the stored user. The request's
            // Email becomes Username, and UserId is left unchanged.
            _userInfo.City = model.City;
            _userInfo.CountryId = model.Country;
            _userInfo.FirstName = model.Firstname;
            _userInfo.LastName = model.Lastname;
            _userInfo.StreetAddress = model.StreetAddress;
            _userInfo.UserLanguage = model.UserLanguage;
            _userInfo.Username = model.Email;
            _userInfo.Postcode = model.Postcode;
        }

        /// <inheritdoc cref="IDemoService.GetUserInfo"/>
        public GetUserInfoResponse GetUserInfo()
        {
            // Returns the live stored object rather than a copy.
            return _userInfo;
        }

        /// <inheritdoc cref="IDemoService.SetPointTempOnDevice"/>
        public void SetPointTempOnDevice(SetTempRequest setTempRequest)
        {
            // Searches the zones of every system by id. An unknown zone id leaves dataModel null,
            // and the call does nothing.
            ZoneItemModel dataModel = _locationSystems.SelectMany(x => x.Zones).FirstOrDefault(x => x.Id == setTempRequest.ZoneId);
            if (dataModel != null)
            {
                // NotInHoldSetpoint means going back to the schedule. The zone's settings are
                // restored from the seed values, and none of the request's other fields are used.
                if (setTempRequest.Status == SetpointStatus.NotInHoldSetpoint)
                {
                    // GetInitialLocationSystem rebuilds every seeded system on each access. The id
                    // was just found in _locationSystems, whose zones come from the same seed ids,
                    // so this lookup finds the matching seed zone.
                    ZoneItemModel resetZoneItemModel = GetInitialLocationSystem
                        .SelectMany(x => x.Zones)
                        .Where(x => x.Id == setTempRequest.ZoneId).FirstOrDefault(x => x.Id == setTempRequest.ZoneId);

                    // Copies each schedule-related field from the seed zone. The reset
                    // NextHeatSetPointTime is about six hours after this call, because fresh zones
                    // set it from the current UTC time. Name, fan settings and cool limits are not
                    // reset.
                    dataModel.MaxHeatSetpoint = resetZoneItemModel.MaxHeatSetpoint;
                    dataModel.MinHeatSetpoint = resetZoneItemModel.MinHeatSetpoint;
                    dataModel.Temperature = resetZoneItemModel.Temperature;
                    dataModel.TargetHeatTemperature = resetZoneItemModel.TargetHeatTemperature;
                    dataModel.TargetCoolTemperature = resetZoneItemModel.TargetCoolTemperature;
                    dataModel.ThermostatType = resetZoneItemModel.ThermostatType;
                    dataModel.OverrideActive = resetZoneItemModel.OverrideActive;
                    dataModel.HoldTemperaturePermanently = resetZoneItemModel.HoldTemperaturePermanently;
                    dataModel.SetPointStatus = resetZoneItemModel.SetPointStatus;
                    dataModel.NextHeatSetPointTime = resetZoneItemModel.NextHeatSetPointTime;
                    dataModel.DomesticHotWaterState = resetZoneItemModel.DomesticHotWaterState;
                    return;
                }

                // From here on the request describes an override and is applied field by field.
                dataModel.ThermostatType = setTempRequest.ThermostatType;
                // Only an explicit DHWOff turns hot water off. Every other ThermostatMode value,
                // including the default, sets DHWOn.
                dataModel.DomesticHotWaterState = setTempRequest.ThermostatMode == ThermostatMode.DHWOff
                    ? ThermostatMode.DHWOff
                    : ThermostatMode.DHWOn;
                dataModel.SetPointStatus = setTempRequest.Status;
                // Both temporary and permanent overrides count as an active override. Only a
                // permanent one also sets HoldTemperaturePermanently below.
                dataModel.OverrideActive = (dataModel.SetPointStatus == SetpointStatus.PermanentOverride
                                            || dataModel.SetPointStatus == SetpointStatus.TemporaryOverride);

                dataModel.HoldTemperaturePermanently = (dataModel.SetPointStatus == SetpointStatus.PermanentOverride);
                // Targets are copied only for Generic thermostats. A zone of any other type, such
                // as DHW, keeps its current targets.
                if (dataModel.ThermostatType == ThermostatModelType.Generic)
                {
                    dataModel.TargetHeatTemperature = setTempRequest.TargetHeatTemperature;
                    dataModel.TargetCoolTemperature = setTempRequest.TargetCoolTemperature;
                }

                // A given next time is stored in UTC. Without one, the next switch time is set to
                // the fixed DateTime that the seed data also uses.
                if (setTempRequest.NextTime != null)
                {
                    dataModel.NextHeatSetPointTime = setTempRequest.NextTime.Value.ToUniversalTime();
                }
                else
                {
                    dataModel.NextHeatSetPointTime = new DateTime(2000, 1, 1, 0, 0, 0);
                }
            }
        }

        /// <inheritdoc cref="IDemoService.SetZoneName"/>
        public void SetZoneName(string deviceId, string name)
        {
            // An unknown device id leaves device null. The assignment then throws
            // NullReferenceException, which the empty catch absorbs, so the call changes nothing.
            var device = _locationSystems.SelectMany(x => x.Zones).FirstOrDefault(x => x.Id == deviceId);
            try
            {
                device.Name = name;
            }
            catch (NullReferenceException)
            {
            }
        }

        /// <summary>
        /// Builds a schedule-following setpoint of 21, with its status stored as the enum name
        /// string rather than the enum value.
        /// </summary>
        private static Setpoint GetDeviceReset()
        {
            return new Setpoint
            {
                Value = 21,
                Status = SetpointStatus.NotInHoldSetpoint.ToString()
            };
        }

        /// <inheritdoc cref="IDemoService.GetDevices"/>
        public List<ZoneItemModel> GetDevices(string locationId)
        {
            // Unlike GetDevicesByLocation, returns the live zone objects, so changes made by the
            // setters show here. An unknown location id gives an empty list.
            return _locationSystems.Where(x => x.LocationId == locationId).SelectMany(x => x.Zones).ToList();
        }

        /// <inheritdoc cref="IDemoService.GetDevice"/>
        public ZoneItemModel GetDevice(string deviceId)
        {
            // Searches every system's live zones. It returns null when no zone has the id.
            return _locationSystems.SelectMany(x => x.Zones).FirstOrDefault(x => x.Id == deviceId);
        }

        /// <inheritdoc cref="IDemoService.ZoneOrderForLocations"/>
        public ZoneOrderUserDataResponse ZoneOrderForLocations(string key)
        {
            // Splits the stored ordering on commas. Example: key "1" holds "6,7" and gives ["6",
            // "7"]. A key with no stored entry makes FirstOrDefault return null, and reading Value
            // then throws NullReferenceException.
            var zoneOrder = _zoneOrderResponses.FirstOrDefault(x => x.Key == key).Value.Split(',').ToList();
            return new ZoneOrderUserDataResponse()
            {
                ZoneOrder = zoneOrder
            };
        }

        /// <inheritdoc cref="IDemoService.SetZoneOrderForLocations"/>
        public void SetZoneOrderForLocations(UpdateZoneOrderDataRequest userData)
        {
            // Passes the request to SetZoneOrder, which rebuilds the static ordering list.
            SetZoneOrder(userData);
        }

        /// <inheritdoc cref="IDemoService.SecurityCameraOrderForLocations"/>
        public SecurityCameraOrderUserDataResponse SecurityCameraOrderForLocations(string key)
        {
            // Generates the orderings the first time they are needed. By this point the
            // constructor has set _securityDemoService, which the generator reads.
            if (_securityCameraOrderResponses == null)
            {
                _securityCameraOrderResponses = GetInitialSecurityCameraOrders;
            }

            // Stored camera keys carry the "Security_" prefix followed by the location's security
            // system id, so the caller passes only the id. Example: "securitydemouser0" becomes
            // "Security_securitydemouser0".
            key = "Security_" + key;
            List<string> securityCameraOrder = new List<string>();
            // An ordering is returned only when the key exists and its value is non-null. A
            // missing key or a null value falls through to an empty list.
            if (_securityCameraOrderResponses.Any(x => x.Key == key) && _securityCameraOrderResponses.FirstOrDefault(x => x.Key == key).Value != null)
            {
                securityCameraOrder = _securityCameraOrderResponses.FirstOrDefault(x => x.Key == key).Value.Split(',').ToList();
                return new SecurityCameraOrderUserDataResponse()
                {
                    SecurityCameraOrder = securityCameraOrder
                };

            }

            // Reached for unknown keys or null values. The caller then gets an empty list rather
            // than null.
            return new SecurityCameraOrderUserDataResponse()
            {
                SecurityCameraOrder = securityCameraOrder
            };
        }
        /// <inheritdoc cref="IDemoService.SetSecurityCameraOrderForLocations"/>
        public void SetSecurityCameraOrderForLocations(UpdateSecurityCameraOrderDataRequest userData)
        {
            // Passes the request to SetSecurityCameraOrder. That method compares the request key
            // to the prefixed keys unchanged, so the key must already include "Security_".
            SetSecurityCameraOrder(userData);
        }

        /// <inheritdoc cref="IDemoService.PrincipleLocationForAccount"/>
        public string PrincipleLocationForAccount()
        {
            // Returns whatever string was last set, starting from the constant seed value.
            return PrincipleLocation;
        }
        /// <inheritdoc cref="IDemoService.SetPrincipleLocation"/>
        public void SetPrincipleLocation(string principleLocationId)
        {
            // The new id is stored even if no location matches it. In that case the loop below
            // clears IsDefault on every location.
            PrincipleLocation = principleLocationId;
            // Makes IsDefault true only for the location whose id matches. Every other location is
            // cleared, so at most one location is flagged. Current is not changed.
            foreach (var location in _locations)
            {
                if (location.Id == PrincipleLocation)
                {
                    location.IsDefault = true;
                }
                else
                {
                    location.IsDefault = false;
                }
            }
        }

        /// <inheritdoc cref="IDemoService.SetQuickAction"/>
        public void SetQuickAction(QuickActionRequestPutBySystemId quickActionRequest)
        {
            // Systems are matched by SystemDeviceId. In the seed data this equals the location id,
            // from "0" to "6".
            var dataModel = _locationSystems.FirstOrDefault(x => x.SystemDeviceId == quickActionRequest.SystemId);
            // Set before the system lookup, so the flag changes even when no system matches and
            // the rest of the call is absorbed by the catch.
            _awayActive = quickActionRequest.QuickAction == QuickActionType.Away;
            decimal temp;

            // Chooses the heat target for every non-hot-water zone. Example: Eco gives 18, Away 15
            // and Frost 5. Modes without their own case, such as Auto, get 21. C# has no octal
            // literals, so 05 is simply five.
            switch (quickActionRequest.QuickAction)
            {
                case QuickActionType.Eco:
                    temp = 18;
                    break;
                case QuickActionType.Away:
                    temp = 15;
                    break;
                case QuickActionType.Frost:
                    temp = 05;
                    break;
                case QuickActionType.DayOff:
                    temp = 21;
                    break;
                case QuickActionType.Custom:
                    temp = 12;
                    break;
                default:
                    temp = 21;
                    break;
            }

            // With an unknown SystemId, dataModel is null. The first assignment below then throws
            // NullReferenceException, the empty catch absorbs it, and only _awayActive has
            // changed.
            try
            {
                dataModel.QuickActionType = quickActionRequest.QuickAction;
                dataModel.QuickActionNextTime = quickActionRequest.QuickActionNextTime;
                // Visits every zone of the matched system. Hot-water zones take the else branch,
                // and all other zones get the target temperature.
                foreach (ZoneItemModel zone in dataModel.Zones)
                {
                    if (zone.ThermostatType != ThermostatModelType.DHW)
                    {
                        // Frost and Away first put the zone back to its seed state, clearing any
                        // hold, through SetPointTempOnDevice. The assignment below then overwrites
                        // the restored heat target with the quick-action value.
                        switch (dataModel.QuickActionType)
                        {
                            case QuickActionType.Frost:
                            case QuickActionType.Away:
                                SetTempRequest setTempRequest = new SetTempRequest
                                {
                                    ZoneId = zone.Id,
                                    Status = SetpointStatus.NotInHoldSetpoint
                                };
                                SetPointTempOnDevice(setTempRequest);
                                break;
                        }

                        // Applied for every mode. Example: Eco sets 18 on each heating zone
                        // without a reset, so an existing override status stays as it was.
                        zone.TargetHeatTemperature = temp;
                    }

                    else
                    {
                        // Away stores the current hot-water state and switches hot water off. Any
                        // other quick action restores the state that the last Away call stored.
                        if (_awayActive)
                        {
                            // Saved as a string so the restore branch can compare it with
                            // "DHWOff".
                            _prevHotWaterState = zone.DomesticHotWaterState == ThermostatMode.DHWOff ? "DHWOff" : "DHWOn";
                            zone.DomesticHotWaterState = ThermostatMode.DHWOff;
                        }
                        else
                        {
                            zone.DomesticHotWaterState = _prevHotWaterState.Equals("DHWOff")
                                ? ThermostatMode.DHWOff
                                : ThermostatMode.DHWOn;
                        }

                        // Every hot-water zone ends in schedule-following status, whatever the
                        // quick action was.
                        zone.SetPointStatus = SetpointStatus.NotInHoldSetpoint;
                    }
                }
            }
            catch (NullReferenceException)
            {
            }
        }

        #endregion

        #region Demo Locations Information

        /// <summary>
        /// Recomputed on every access. Each read deserializes the time-zone list again and builds
        /// all seven locations with fresh zone objects. The constructor, GetInitialSchedule and
        /// GetInitialSecurityCameraOrders each read it separately.
        /// </summary>
        private static List<LocationItemModel> GetLocationDemoData
        {
            get
            {
                // TimeZoneUtils.Instance supplies the JSON. Each location's display name is looked
                // up below with First, so a time-zone id missing from that JSON would make First
                // throw InvalidOperationException.
                var timeZones = JsonConvert.DeserializeObject<List<TimeZoneItemModel>>(TimeZoneUtils.Instance.TimeZoneItemsJsonString);
                return new List<LocationItemModel> // DEMO DATA
                {
                    #region Old System

                    new LocationItemModel
                    {
                        // Location "0" is the only seed location with both Current and IsDefault
                        // true. Together with location "1", it has a security system whose id
                        // matches the usernames in the vendor data.
                        City = "Glasgow",
                        Country = Models.Enums.Country.Uk.ToString(),
                        Zones = GetMockZones("0"),
                        Id = "0",
                        SystemDeviceId = "0",
                        Name = "EVOHOME SYSTEM",
                        StreetAddress = "1 Demo Street",
                        Postcode = "AB1 2CD",
                        Type = TypeOfBuilding.House,
                        TimeZoneId = Models.Enums.TimeZoneId.London.ToString(),
                        TimeZoneDisplayName = timeZones.First(x => x.TimeZoneId.Equals(Models.Enums.TimeZoneId.London.ToString())).DisplayName,
                        SupportsDaylightSaving= true,
                        TimeOffset = TimeOffset(),
                        QuickActionStatus = new QuickActionModel()
                        {
                            QuickAction = QuickActionType.Auto,
                            QuickActionNextTime = new DateTime(2000, 1, 1),
                            HasQuickActionChanged = false,
                            IsQuickActionActive = false
                        },
                        IsOwner = true,
                        HasZones = true,
                        HasGateways = true,
                        Current = true,
                        IsDefault = true,
                        HeatingSystemType = HeatingSystemType.EvoHome,
                        SystemModesConfiguration = GetSystemModes(HeatingSystemType.EvoHome),
                        LocationViewType = GetLocationView(HeatingSystemType.EvoHome),
                        HasTempControlSystem = true,
                        HasSecuritySystem = true,
                        SecuritySystemId = "securitydemouser0"
                    },

                    #endregion

                    #region Old System Alternative UI

                    new LocationItemModel
                    {
                        City = "Glasgow",
                        Country = Models.Enums.Country.Uk.ToString(),
                        Zones = GetMockZones("1"),
                        Id = "1",
                        SystemDeviceId = "1",
                        Name = "TWO ZONE SYSTEM",
                        StreetAddress = "1 Demo Street",
                        Postcode = "AB1 2CD",
                        Type = TypeOfBuilding.Flat,
                        TimeZoneId = Models.Enums.TimeZoneId.Rome.ToString(),
                        TimeZoneDisplayName = timeZones.First(x => x.TimeZoneId.Equals(Models.Enums.TimeZoneId.Rome.ToString())).DisplayName,
                        SupportsDaylightSaving= true,
                        TimeOffset = TimeOffset(),
                        QuickActionStatus = new QuickActionModel()
                        {
                            QuickAction = QuickActionType.Auto,
                            QuickActionNextTime = new DateTime(2000, 1, 1),
                            HasQuickActionChanged = false,
                            IsQuickActionActive = false
                        },
                        IsOwner = true,
                        HasZones = true,
                        HasGateways = true,
                        HeatingSystemType = HeatingSystemType.JTouch,
                        SystemModesConfiguration = GetSystemModes(HeatingSystemType.JTouch),
                        LocationViewType = GetLocationView(HeatingSystemType.JTouch),
                        HasTempControlSystem = true,
                        HasSecuritySystem = true,
                        SecuritySystemId = "securitydemouser1"
                    },

                    #endregion

                    #region Old System No Zones

                    new LocationItemModel
                    {
                        City = "Glasgow",
                        Country = Models.Enums.Country.Uk.ToString(),
                        Zones = GetMockZones("2"),
                        Id = "2",
                        SystemDeviceId = "2",
                        Name = "SINGLE ZONE SYSTEM",
                        StreetAddress = "1 Demo Street",
                        Postcode = "AB1 2CD",
                        Type = TypeOfBuilding.House,
                        TimeZoneId = Models.Enums.TimeZoneId.London.ToString(),
                        TimeZoneDisplayName = timeZones.First(x => x.TimeZoneId.Equals(Models.Enums.TimeZoneId.London.ToString())).DisplayName,
                        SupportsDaylightSaving= true,
                        TimeOffset = TimeOffset(),
                        QuickActionStatus = new QuickActionModel()
                        {
                            QuickAction = QuickActionType.Auto,
                            QuickActionNextTime = new DateTime(2000, 1, 1),
                            HasQuickActionChanged = false,
                            IsQuickActionActive = false
                        },
                        IsOwner = true,
                        HasZones = true,
                        HasGateways = true,
                        HeatingSystemType = HeatingSystemType.JTouch,
                        SystemModesConfiguration = GetSystemModes(HeatingSystemType.JTouch),
                        LocationViewType = GetLocationView(HeatingSystemType.JTouch),
                        HasTempControlSystem = true,
                        HasSecuritySystem = false,
                        SecuritySystemId = ""
                    },
                    #endregion

                    #region Evo Touch Location

                    new LocationItemModel
                    {
                        City = "Glasgow",
                        Country = Models.Enums.Country.Uk.ToString(),
                        Zones = GetMockZones("3"),
                        Id = "3",
                        SystemDeviceId = "3",
                        Name = "VOICE THERMOSTAT",
                        StreetAddress = "1 Demo Street",
                        Postcode = "AB1 2CD",
                        Type = TypeOfBuilding.House,
                        TimeZoneId = Models.Enums.TimeZoneId.London.ToString(),
                        TimeZoneDisplayName = timeZones.First(x => x.TimeZoneId.Equals(Models.Enums.TimeZoneId.London.ToString())).DisplayName,
                        SupportsDaylightSaving= true,
                        TimeOffset = TimeOffset(),
                        QuickActionStatus = new QuickActionModel()
                        {
                            QuickAction = QuickActionType.HeatingOff,
                            HasQuickActionChanged = true,
                            IsQuickActionActive = true
                        },
                        IsOwner = true,
                        HasZones = true,
                        HasGateways = true,
                        HeatingSystemType = HeatingSystemType.EvoTouch,
                        SystemModesConfiguration = GetSystemModes(HeatingSystemType.EvoTouch),
                        LocationViewType = GetLocationView(HeatingSystemType.EvoTouch),
                        HasTempControlSystem = true,
                        HasSecuritySystem = false,
                        SecuritySystemId = ""
                    },
                    #endregion

                    #region Shared User Location

                    new LocationItemModel
                    {
                        City = "Glasgow",
                        Country = Models.Enums.Country.Uk.ToString(),
                        Zones = GetMockZones("4"),
                        Id = "4",
                        SystemDeviceId = "4",
                        Name = "SHARED LOCATION",
                        StreetAddress = "1 Demo Street",
                        Postcode = "AB1 2CD",
                        Type = TypeOfBuilding.House,
                        TimeZoneId = Models.Enums.TimeZoneId.London.ToString(),
                        TimeZoneDisplayName = timeZones.First(x => x.TimeZoneId.Equals(Models.Enums.TimeZoneId.London.ToString())).DisplayName,
                        SupportsDaylightSaving= true,
                        TimeOffset = TimeOffset(),
                        QuickActionStatus = new QuickActionModel()
                        {
                            QuickAction = QuickActionType.Auto,
                            QuickActionNextTime = new DateTime(2000, 1, 1),
                            HasQuickActionChanged = false,
                            IsQuickActionActive = false
                        },
                        IsOwner = false,
                        HasZones = true,
                        Current = false,
                        IsDefault = false,
                        HasGateways = true,
                        HeatingSystemType = HeatingSystemType.EvoHome,
                        SystemModesConfiguration = GetSystemModes(HeatingSystemType.EvoHome),
                        LocationViewType = GetLocationView(HeatingSystemType.EvoHome),
                        HasTempControlSystem = true,
                        HasSecuritySystem = false,
                        SecuritySystemId = ""
                    },

                    #endregion

                    #region Lantalia Thermostat

                    new LocationItemModel
                    {
                        City = "Glasgow",
                        Country = Models.Enums.Country.Uk.ToString(),
                        Zones = GetMockZones("5"),
                        Id = "5",
                        SystemDeviceId = "5",
                        Name = "WiFi thermostat",
                        StreetAddress = "1 Demo Street",
                        Postcode = "AB1 2CD",
                        Type = TypeOfBuilding.House,
                        TimeZoneId = Models.Enums.TimeZoneId.London.ToString(),
                        TimeZoneDisplayName = timeZones.First(x => x.TimeZoneId.Equals(Models.Enums.TimeZoneId.London.ToString())).DisplayName,
                        SupportsDaylightSaving= true,
                        TimeOffset = TimeOffset(),
                        QuickActionStatus = new QuickActionModel()
                        {
                            QuickAction = QuickActionType.PermanentHold,
                            QuickActionNextTime = new DateTime(2000, 1, 1),
                            HasQuickActionChanged = false,
                            IsQuickActionActive = false
                        },
                        IsOwner = true,
                        HasZones = true,
                        Current = false,
                        IsDefault = false,
                        HasGateways = true,
                        HeatingSystemType = HeatingSystemType.LantaliaThermostat,
                        SystemModesConfiguration = GetSystemModes(HeatingSystemType.LantaliaThermostat),
                        LocationViewType = GetLocationView(HeatingSystemType.LantaliaThermostat),
                        HasTempControlSystem = true,
                        HasSecuritySystem = false,
                        SecuritySystemId = ""
                    },
                    #endregion

                    #region Vision Pro Personal Thermostat

                    new LocationItemModel
                    {
                        City = "Glasgow",
                        Country = Models.Enums.Country.Uk.ToString(),
                        Zones = GetMockZones("6"),
                        Id = "6",
                        SystemDeviceId = "6",
                        Name = "WiFi Vision Pro",
                        StreetAddress = "1 Demo Street",
                        Postcode = "AB1 2CD",
                        Type = TypeOfBuilding.House,
                        TimeZoneId = Models.Enums.TimeZoneId.London.ToString(),
                        TimeZoneDisplayName = timeZones.First(x => x.TimeZoneId.Equals(Models.Enums.TimeZoneId.London.ToString())).DisplayName,
                        SupportsDaylightSaving= true,
                        TimeOffset = TimeOffset(),
                        QuickActionStatus = new QuickActionModel()
                        {
                            QuickAction = QuickActionType.PermanentHold,
                            QuickActionNextTime = new DateTime(2000, 1, 1),
                            HasQuickActionChanged = false,
                            IsQuickActionActive = false
                        },
                        IsOwner = true,
                        HasZones = true,
                        Current = false,
                        IsDefault = false,
                        HasGateways = true,
                        HeatingSystemType = HeatingSystemType.VisionPro,
                        SystemModesConfiguration = GetSystemModes(HeatingSystemType.VisionPro),
                        LocationViewType = GetLocationView(HeatingSystemType.VisionPro),
                        HasTempControlSystem = true,
                        HasSecuritySystem = false,
                        SecuritySystemId = ""
                    },


                    #endregion

                };
            }
        }

        /// <summary>
        /// Maps a heating system type to the screen layout. EvoTouch, VisionPro, LantaliaThermostat
        /// and GenericThermostat get the zone list. JTouch, EvoHome and any other value get the
        /// single-zone quick-action view.
        /// </summary>
        private static Models.Enums.LocationViewType GetLocationView(HeatingSystemType systemType)
        {
            switch (systemType)
            {
                case HeatingSystemType.EvoTouch:
                case HeatingSystemType.VisionPro:
                case HeatingSystemType.LantaliaThermostat:
                case HeatingSystemType.GenericThermostat:
                    return Models.Enums.LocationViewType.ZoneListView;
                case HeatingSystemType.JTouch:
                case HeatingSystemType.EvoHome:
                default:
                    return Models.Enums.LocationViewType.QuickActionSingleZone;
            }
        }

        /// <summary>
        /// Returns the quick-action modes each system type supports, with their duration limits and
        /// timing. Frost and all the modes listed for the one-zone types (EvoTouch,
        /// LantaliaThermostat, VisionPro) can only be permanent.
        /// </summary>
        private static List<SystemModeConfiguration> GetSystemModes(HeatingSystemType heatingSystemType)
        {
            switch (heatingSystemType)
            {
                case HeatingSystemType.EvoHome:
                    return new List<SystemModeConfiguration>
                    {
                        #region Evo Home
                        new SystemModeConfiguration
                        {
                            SystemMode = QuickActionType.Eco,
                            CanBePermanent = true,
                            CanBeTemporary = true,
                            MaxDuration = TimeSpan.FromDays(1),
                            TimingResolution = TimeSpan.FromHours(1),
                            TimingMode = Models.Enums.HeatingSystemTimingMode.Duration
                        },
                        new SystemModeConfiguration
                        {
                            SystemMode = QuickActionType.Away,
                            CanBePermanent = true,
                            CanBeTemporary = true,
                            MaxDuration = TimeSpan.FromDays(99),
                            TimingResolution = TimeSpan.FromDays(1),
                            TimingMode = Models.Enums.HeatingSystemTimingMode.Period,
                        },
                        new SystemModeConfiguration
                        {
                            SystemMode = QuickActionType.DayOff,
                            CanBePermanent = true,
                            CanBeTemporary = true,
                            MaxDuration = TimeSpan.FromDays(99),
                            TimingResolution = TimeSpan.FromDays(1),
                            TimingMode = Models.Enums.HeatingSystemTimingMode.Period,
                        },
                        new SystemModeConfiguration
                        {
                            SystemMode = QuickActionType.Custom,
                            CanBePermanent = true,
                            CanBeTemporary = true,
                            MaxDuration = TimeSpan.FromDays(99),
                            TimingResolution = TimeSpan.FromDays(1),
                            TimingMode = Models.Enums.HeatingSystemTimingMode.Period,
                        },
                        new SystemModeConfiguration
                        {
                            SystemMode = QuickActionType.Frost,
                            CanBePermanent = true,
                            CanBeTemporary = false,
                        },
                        #endregion
                    };
                case HeatingSystemType.JTouch:
                    return new List<SystemModeConfiguration>
                    {
                        #region J Touch
                        new SystemModeConfiguration
                        {
                            SystemMode = QuickActionType.Eco,
                            CanBePermanent = true,
                            CanBeTemporary = true,
                            MaxDuration = TimeSpan.FromDays(1),
                            TimingResolution = TimeSpan.FromHours(1),
                            TimingMode = Models.Enums.HeatingSystemTimingMode.Duration
                        },
                        new SystemModeConfiguration
                        {
                            SystemMode = QuickActionType.Away,
                            CanBePermanent = true,
                            CanBeTemporary = true,
                            MaxDuration = TimeSpan.FromDays(99),
                            TimingResolution = TimeSpan.FromDays(1),
                            TimingMode = Models.Enums.HeatingSystemTimingMode.Period,
                        },
                        new SystemModeConfiguration
                        {
                            SystemMode = QuickActionType.Frost,
                            CanBePermanent = true,
                            CanBeTemporary = false,
                        },
                        #endregion
                    };
                case HeatingSystemType.EvoTouch:
                    return new List<SystemModeConfiguration>
                    {
                        #region Evo Touch
                        new SystemModeConfiguration
                        {
                            SystemMode = QuickActionType.HeatingOff,
                            CanBePermanent = true,
                            CanBeTemporary = false,
                        },
                        new SystemModeConfiguration
                        {
                            SystemMode = QuickActionType.Schedule,
                            CanBePermanent = true,
                            CanBeTemporary = false,
                        },
                        #endregion
                    };
                case HeatingSystemType.LantaliaThermostat:
                    return new List<SystemModeConfiguration>()
                    {
                        #region Lantalia Thermostat
                        new SystemModeConfiguration
                        {
                            SystemMode = QuickActionType.HeatingOff,
                            CanBePermanent = true,
                            CanBeTemporary = false,
                        },
                        new SystemModeConfiguration
                        {
                            SystemMode = QuickActionType.TemporaryHold,
                            CanBePermanent = true,
                            CanBeTemporary = false,
                        },
                        new SystemModeConfiguration
                        {
                            SystemMode = QuickActionType.PermanentHold,
                            CanBePermanent = true,
                            CanBeTemporary = false,
                        },
                        new SystemModeConfiguration
                        {
                            SystemMode = QuickActionType.Schedule,
                            CanBePermanent = true,
                            CanBeTemporary = false,
                        },
                        new SystemModeConfiguration
                        {
                            SystemMode = QuickActionType.CustomPoints,
                            CanBePermanent = true,
                            CanBeTemporary = false,
                        },
                        #endregion
                    };
                case HeatingSystemType.VisionPro:
                    return new List<SystemModeConfiguration>()
                    {
                        #region Vision Pro

                        new SystemModeConfiguration
                        {
                            SystemMode = QuickActionType.PermanentHold,
                            CanBePermanent = true,
                            CanBeTemporary = false,
                        },
                        new SystemModeConfiguration
                        {
                            SystemMode = QuickActionType.Schedule,
                            CanBePermanent = true,
                            CanBeTemporary = false,
                        },
                        new SystemModeConfiguration
                        {
                            SystemMode = QuickActionType.HeatingOff,
                            CanBePermanent = true,
                            CanBeTemporary = false,
                        },
                        new SystemModeConfiguration
                        {
                            SystemMode = QuickActionType.TemporaryHold,
                            CanBePermanent = true,
                            CanBeTemporary = false,
                        },
                         #endregion
                    };
            }
            // Reached for any type without a case, such as GenericThermostat, which then offers no
            // system modes.
            return new List<SystemModeConfiguration>();

        }

        /// <summary>
        /// Uses the server's local clock, not the location's time zone. It returns 60 minutes while
        /// the server is on daylight saving time and 0 otherwise. The value is computed when the
        /// seed data is built or a location is updated, not on each read.
        /// </summary>
        private static int TimeOffset()
        {
            if (!DateTime.Now.IsDaylightSavingTime())
            {
                //winter 
                return 0;
            }

            //summer
            return 60;
        }
        #endregion

        #region Demo Locations Information

        /// <summary>
        /// Recomputed on every access, with fresh zones. The initial quick-action types mirror the
        /// QuickActionStatus in the location seed: HeatingOff for "3", PermanentHold for "5" and
        /// "6", and Auto for the rest. SetPointTempOnDevice reads this property to reset zones.
        /// </summary>
        private static List<QuickActionResponse> GetInitialLocationSystem => new List<QuickActionResponse>()
        {
            new QuickActionResponse
            {
                LocationId = "0",
                QuickActionType = QuickActionType.Auto,
                QuickActionNextTime = new DateTime(2000, 1, 1),
                Zones = GetMockZones("0"),
                SystemDeviceId = "0"
            },
            new QuickActionResponse
            {
                LocationId = "1",
                QuickActionType = QuickActionType.Auto,
                QuickActionNextTime = new DateTime(2000, 1, 1),
                Zones = GetMockZones("1"),
                SystemDeviceId = "1"
            },
            new QuickActionResponse
            {
                LocationId = "2",
                QuickActionType = QuickActionType.Auto,
                QuickActionNextTime = new DateTime(2000, 1, 1),
                Zones = GetMockZones("2"),
                SystemDeviceId = "2"
            },
            new QuickActionResponse
            {
                LocationId = "3",
                QuickActionType = QuickActionType.HeatingOff,
                QuickActionNextTime = new DateTime(2000, 1, 1),
                Zones = GetMockZones("3"),
                SystemDeviceId = "3"
            },
            new QuickActionResponse
            {
                LocationId = "4",
                QuickActionType = QuickActionType.Auto,
                QuickActionNextTime = new DateTime(2000, 1, 1),
                Zones = GetMockZones("4"),
                SystemDeviceId = "4"
            },
            new QuickActionResponse
            {
                LocationId = "5",
                QuickActionType = QuickActionType.PermanentHold,
                QuickActionNextTime = new DateTime(2000, 1, 1),
                Zones = GetMockZones("5"),
                SystemDeviceId = "5"
            },
            new QuickActionResponse
            {
                LocationId = "6",
                QuickActionType = QuickActionType.PermanentHold,
                QuickActionNextTime = new DateTime(2000, 1, 1),
                Zones = GetMockZones("6"),
                SystemDeviceId = "6"
            }
        };

        /// <summary>
        /// Looks up the seed zones for a location id. The numeric key "0" to "6" selects a list,
        /// and any other number gets the single failover zone. Convert.ToInt32 returns 0 for a null
        /// string and throws FormatException for non-numeric text.
        /// </summary>
        private static List<ZoneItemModel> GetMockZones(string locationId)
        {
            // Each read of _devices builds a new dictionary, so this check and the indexer below
            // construct two separate sets of zones. The returned list is the second set.
            if (!_devices.ContainsKey(Convert.ToInt32(locationId)))
            {
                return FailOverDevices;
            }
            return _devices[Convert.ToInt32(locationId)];
        }

        /// <summary>
        /// Builds one seed zone whose limits and starting values depend on the system type. The
        /// temp and taregtTemp arguments are used only by the EvoTouch, EvoHome and JTouch branch.
        /// The other branches use the fixed 18, 20 and 22 below.
        /// </summary>
        private static ZoneItemModel CreateNewZone(
            string name,
            string id,
            bool isColl = false,
            ThermostatModelType type = ThermostatModelType.Generic,
            HeatingSystemType systemType = HeatingSystemType.EvoHome,
            decimal? temp = 20,
            decimal? taregtTemp = 21)
        {
            // Fixed starting values for the non-Evo branches: measured 18 (LANTALIA only), heat
            // target 20 and cool target 22. With SetpointDeadband 2.0, the cool target sits
            // exactly two degrees above the heat target.
            var temperatureAsDecimal = 18;
            var targetTemperatureAsDecimal = 20;
            var targetTemperatureTwicDecimal = 22;

            // Evo-family zones carry only heat values. EvoTouch allows 4.5 to 32, while EvoHome
            // and JTouch allow 5 to 35. They have no cool limits or fan settings, and hot water
            // starts on.
            if (systemType == HeatingSystemType.EvoTouch
                || systemType == HeatingSystemType.EvoHome
                || systemType == HeatingSystemType.JTouch)
            {
                return new ZoneItemModel
                {
                    Name = name,
                    Id = id,
                    IsAlive = true,
                    MaxHeatSetpoint = systemType == HeatingSystemType.EvoTouch ? 32 : 35,
                    MinHeatSetpoint = systemType == HeatingSystemType.EvoTouch ? (decimal)4.5 : 5,
                    Temperature = temp,
                    TargetHeatTemperature = taregtTemp,
                    ThermostatType = type,
                    SetPointStatus = SetpointStatus.NotInHoldSetpoint,
                    OverrideActive = false,
                    HoldTemperaturePermanently = false,
                    NextHeatSetPointTime = DateTime.UtcNow.AddHours(6),
                    DomesticHotWaterState = ThermostatMode.DHWOn
                };
            }

            // LANTALIA zones start at 18 measured, with a heat target of 20 and a cool target of 22.
            // They offer three fan settings, starting on FanAuto.
            if (systemType == HeatingSystemType.LantaliaThermostat)
            {
                return new ZoneItemModel
                {
                    Name = name,
                    Id = id,
                    IsAlive = true,
                    MaxHeatSetpoint = 32,
                    MinHeatSetpoint = 4.5m,
                    MaxCoolSetpoint = 37,
                    MinCoolSetpoint = 10,
                    Temperature = temperatureAsDecimal,
                    TargetHeatTemperature = targetTemperatureAsDecimal,
                    TargetCoolTemperature = targetTemperatureTwicDecimal,
                    ThermostatType = type,
                    SetPointStatus = SetpointStatus.NotInHoldSetpoint,
                    OverrideActive = false,
                    HoldTemperaturePermanently = false,
                    NextHeatSetPointTime = DateTime.UtcNow.AddHours(6),
                    CurrentFanSetting = FanMode.FanAuto,
                    SetpointDeadband = 2.0m,
                    AllowedFanSettings = new List<FanMode> { FanMode.FanAuto, FanMode.CirculationLow, FanMode.StopAndTempHold },
                    FanSettingCanBeChanged = true

                };
            }

            // VisionPro zones start with measured temperature equal to the heat target of 20. The
            // fan starts on StopAndTempHold, and only two fan settings are allowed.
            if (systemType == HeatingSystemType.VisionPro)
            {
                return new ZoneItemModel
                {
                    Name = name,
                    Id = id,
                    IsAlive = true,
                    MaxHeatSetpoint = 32,
                    MinHeatSetpoint = 4.5m,
                    MaxCoolSetpoint = 37,
                    MinCoolSetpoint = 10,
                    Temperature = targetTemperatureAsDecimal,
                    TargetHeatTemperature = targetTemperatureAsDecimal,
                    TargetCoolTemperature = targetTemperatureTwicDecimal,
                    ThermostatType = type,
                    SetPointStatus = SetpointStatus.NotInHoldSetpoint,
                    OverrideActive = false,
                    HoldTemperaturePermanently = false,
                    NextHeatSetPointTime = DateTime.UtcNow.AddHours(6),
                    CurrentFanSetting = FanMode.StopAndTempHold,
                    SetpointDeadband = 2.0m,
                    AllowedFanSettings = new List<FanMode> { FanMode.FanAuto, FanMode.StopAndTempHold },
                    FanSettingCanBeChanged = true
                };
            }
            // Fallback for every other type, such as GenericThermostat. It has heat limits 5 to
            // 35, cool limits 10 to 37, measured 20, targets 20 and 22, and no fan or hot-water
            // fields.
            return new ZoneItemModel()
            {
                Name = name,
                Id = id,
                IsAlive = true,
                MaxHeatSetpoint = 35,
                MinHeatSetpoint = 5,
                MaxCoolSetpoint = 37,
                MinCoolSetpoint = 10,
                Temperature = targetTemperatureAsDecimal,
                TargetHeatTemperature = targetTemperatureAsDecimal,
                TargetCoolTemperature = targetTemperatureTwicDecimal,
                ThermostatType = type,
                SetPointStatus = SetpointStatus.NotInHoldSetpoint,
                OverrideActive = false,
                HoldTemperaturePermanently = false,
                NextHeatSetPointTime = DateTime.UtcNow.AddHours(6)
            };
        }

        /// <summary>
        /// Recomputed on each access. GetMockZones returns it for location ids that have no seed
        /// entry.
        /// </summary>
        private static List<ZoneItemModel> FailOverDevices => new List<ZoneItemModel>
        {
            CreateNewZone("Failover", "0")
        };
        /// <summary>
        /// Expression-bodied, so every read constructs the whole dictionary and every zone again.
        /// Each reader therefore gets independent objects, with NextHeatSetPointTime taken from the
        /// time of the read. Zone ids are unique across locations, and "5" is not used.
        /// </summary>
        private static Dictionary<int, List<ZoneItemModel>> _devices => new Dictionary<int, List<ZoneItemModel>>()
        {
            // Old System
            {
                0, new List<ZoneItemModel>()
                {
                    CreateNewZone("Bedroom", "0"),
                    CreateNewZone("Kitchen", "1"),
                    CreateNewZone("Living Room", "2"),
                    CreateNewZone("Dining Room", "3"),
                    CreateNewZone("DHW", "4", false, ThermostatModelType.DHW),
                }
            },
            // Old System no DHW
            {
                1, new List<ZoneItemModel>()
                {
                    CreateNewZone("Conference Room", "6"),
                    CreateNewZone("Lobby", "7")
                }
            },
            // Old System No Zones
            {
                2, new List<ZoneItemModel>()
                {
                    CreateNewZone("Central Thermostat", "8"),
                }
            },
            // Evo Touch
            {
                3, new List<ZoneItemModel>()
                {
                    CreateNewZone("Voice Thermostat", "9", false, ThermostatModelType.Generic, HeatingSystemType.EvoTouch)
                }
            },
            // Shared User
            {
                4, new List<ZoneItemModel>()
                {
                    CreateNewZone("Central Thermostat", "10"),
                    CreateNewZone("Domestic Hot Water", "11", false, ThermostatModelType.DHW),
                }
            },
            // LANTALIA Thermostat
            {
                5, new List<ZoneItemModel>()
                {
                    CreateNewZone("Wifi Thermostat", "12", false, ThermostatModelType.Generic, HeatingSystemType.LantaliaThermostat)
                }
            },
            // Vision Pro
            {
                6, new List<ZoneItemModel>()
                {
                    CreateNewZone("Wifi Vision Pro", "13", false, ThermostatModelType.Generic, HeatingSystemType.VisionPro)
                }
            },
        };


        #endregion

        #region Zone Order ConfigService

        /// <summary>
        /// Builds one ordering per seed location, with the zone ids joined by commas in seed order.
        /// Example: location "0" gives "0,1,2,3,4" and location "4" gives "10,11".
        /// </summary>
        private static List<ZoneOrderUserDataModel> GetInitialZoneOrders
        {
            get
            {
                List<ZoneOrderUserDataModel> zoneOrderUserDataModels = new List<ZoneOrderUserDataModel>();

                // The key comes from this counter, not from the dictionary key. The keys are added
                // as 0 to 6 with nothing removed, so the counter follows them.
                int x = 0;
                foreach (KeyValuePair<int, List<ZoneItemModel>> zonesForDevice in _devices)
                {
                    // Value starts as null. In C#, appending a string to null yields that string,
                    // so the first id needs no special case.
                    var zoneOrder = new ZoneOrderUserDataModel
                    {
                        UserID = "0",
                        VendorPrefix = "lantalia.emea.honeywell",
                        Key = x.ToString()
                    };
                    // Tracks the position inside the location's zones so that a comma follows
                    // every id except the last.
                    int y = 0;
                    foreach (ZoneItemModel zone in zonesForDevice.Value)
                    {
                        zoneOrder.Value += zone.Id;
                        // Example with zones "6" and "7": at y = 0, "6" is added and a comma
                        // follows because 0 < 1. At y = 1, "7" is added and nothing follows
                        // because 1 < 1 is false, giving "6,7".
                        if (y < zonesForDevice.Value.Count - 1)
                        {
                            zoneOrder.Value += ",";
                        }
                        y++;
                    }
                    x++;

                    zoneOrderUserDataModels.Add(zoneOrder);

                }
                return zoneOrderUserDataModels;
            }
        }

        /// <summary>
        /// Replaces the static ordering list with freshly generated defaults that carry this one
        /// update. Afterwards only the key in this request holds a custom value, and every other
        /// key is back at its default.
        /// </summary>
        private static void SetZoneOrder(UpdateZoneOrderDataRequest userDataRequest)
        {
            // Fresh default orderings are built for every update, which discards any values stored
            // before this call.
            List<ZoneOrderUserDataModel> zoneOrderResponses = GetInitialZoneOrders;
            foreach (ZoneOrderUserDataModel zoneOrderUserDataModel in zoneOrderResponses)
            {
                if (zoneOrderUserDataModel.Key == userDataRequest.UserData.Key)
                {
                    zoneOrderUserDataModel.Value = userDataRequest.UserData.Value;
                    break;
                }
            }
            // Swapped in only after the update is applied. An unknown key still replaces the list,
            // and then every ordering is at its default.
            _zoneOrderResponses = zoneOrderResponses;
        }
        #endregion

        #region Security Camera Order ConfigService

        /// <summary>
        /// Builds one camera ordering per seeded location that has a security system, which means
        /// locations "0" and "1". Each ordering lists every camera from the security service,
        /// comma-joined in the order the service returns them.
        /// </summary>
        private static List<ZoneOrderUserDataModel> GetInitialSecurityCameraOrders
        {
            get
            {
                List<ZoneOrderUserDataModel> zoneOrderUserDataModels = new List<ZoneOrderUserDataModel>();

                // Read through the static field, so a DemoService must already have been
                // constructed.
                var cameras = _securityDemoService.GetAllCameras();
                var locations = GetLocationDemoData;

                foreach (var location in locations)
                {
                    // Locations without a security system get no entry. A lookup for them in
                    // SecurityCameraOrderForLocations therefore returns an empty ordering.
                    if (location.HasSecuritySystem)
                    {
                        var zoneOrder = new ZoneOrderUserDataModel
                        {
                            UserID = "0",
                            VendorPrefix = "lantalia.emea.honeywell",
                            Key = "Security_" + location.SecuritySystemId
                        };
                        int y = 0;
                        // Each location with a security system gets the same camera list. The ids
                        // are joined with the same no-trailing-comma rule as the zone orderings.
                        foreach (var zone in cameras)
                        {
                            zoneOrder.Value += zone.Id;
                            if (y < cameras.Count - 1)
                            {
                                zoneOrder.Value += ",";
                            }

                            y++;
                        }

                        zoneOrderUserDataModels.Add(zoneOrder);
                    }
                }


                return zoneOrderUserDataModels;
            }
        }

        /// <summary>
        /// Works like SetZoneOrder: it regenerates every camera ordering from the security service
        /// and keeps only this request's value. A request key must already include the "Security_"
        /// prefix to match.
        /// </summary>
        private static void SetSecurityCameraOrder(UpdateSecurityCameraOrderDataRequest userDataRequest)
        {
            // Regenerated from the current camera list, so earlier custom orderings for other keys
            // are dropped.
            List<ZoneOrderUserDataModel> zoneOrderResponses = GetInitialSecurityCameraOrders;
            foreach (ZoneOrderUserDataModel zoneOrderUserDataModel in zoneOrderResponses)
            {
                if (zoneOrderUserDataModel.Key == userDataRequest.UserData.Key)
                {
                    zoneOrderUserDataModel.Value = userDataRequest.UserData.Value;
                    break;
                }
            }
            // Also set when nothing matched. After that, SecurityCameraOrderForLocations no longer
            // needs to generate the list itself.
            _securityCameraOrderResponses = zoneOrderResponses;
        }
        #endregion

        #region Schedule

        /// <summary>
        /// Weekday schedule for heat-only systems: 21 at 06:00, 15 at 09:00 and 21 at 16:00, with
        /// no cool setpoint. Take never trims it, because every caller passes 4 or 6.
        /// </summary>
        private static List<ScheduleZoneSwitchPoint> DefaultSwitchPoints(int maxSwitchPoints)
        {
            int comfortTemp = 21;
            int ecoTemp = 15;
            return new List<ScheduleZoneSwitchPoint>
            {
                new ScheduleZoneSwitchPoint{TimeOfDay = new TimeSpan(6, 0, 0), HeatSetpoint = comfortTemp , CoolSetpoint = null, DeviceType = DeviceType.Flowtemp},
                new ScheduleZoneSwitchPoint{TimeOfDay = new TimeSpan(9, 0, 0), HeatSetpoint = ecoTemp, CoolSetpoint = null, DeviceType = DeviceType.Flowtemp},
                new ScheduleZoneSwitchPoint{TimeOfDay = new TimeSpan(16, 0, 0), HeatSetpoint = comfortTemp, CoolSetpoint = null, DeviceType = DeviceType.Flowtemp}
            }.Take(maxSwitchPoints).ToList();
        }
        /// <summary>
        /// Weekday schedule for systems with cool setpoints: four heat/cool pairs at 06:00, 09:00,
        /// 12:00 and 14:00. With a maximum of 4, all of them are kept.
        /// </summary>
        private static List<ScheduleZoneSwitchPoint> DefaultNaSwitchPoints(int maxSwitchPoints, HeatingSystemType systemType)
        {
            // Only LANTALIA thermostats carry a fan mode on their switch points. For other types,
            // FanMode is left at its default.
            var isFanEnabled = systemType == HeatingSystemType.LantaliaThermostat;
            return new List<ScheduleZoneSwitchPoint>
            {
                GetSwitchPoint(6, 21, 23, FanMode.CirculationLow, isFanEnabled),
                GetSwitchPoint(9, 12, 20, FanMode.StopAndTempHold, isFanEnabled),
                GetSwitchPoint(12, 21, 25, FanMode.FanAuto, isFanEnabled),
                GetSwitchPoint(14, 12, 20, FanMode.StopAndTempHold, isFanEnabled),

            }.Take(maxSwitchPoints).ToList();
        }
        /// <summary>
        /// Hot-water schedule with HeatSetpoint 1 at 06:00, 0 at 09:00 and 1 at 16:00. Each access
        /// builds a new list.
        /// </summary>
        private static List<ScheduleZoneSwitchPoint> HotWaterSwitchPoints
        {
            get
            {
                int minTemp = 1;
                return new List<ScheduleZoneSwitchPoint>
                {
                    new ScheduleZoneSwitchPoint{TimeOfDay = new TimeSpan(6, 0, 0), HeatSetpoint = minTemp, DeviceType = DeviceType.Flowtemp},
                    new ScheduleZoneSwitchPoint{TimeOfDay = new TimeSpan(9, 0, 0), HeatSetpoint = 0, DeviceType = DeviceType.Flowtemp},
                    new ScheduleZoneSwitchPoint{TimeOfDay = new TimeSpan(16, 0, 0), HeatSetpoint = minTemp, DeviceType = DeviceType.Flowtemp}
                };
            }
        }
        /// <summary>
        /// Weekend schedule for heat-only systems, with six points from 06:00 to 20:00. Take cuts
        /// it to the caller's maximum. Example: a JTouch location passes 4 and keeps 06:00 21,
        /// 09:00 12, 12:00 21 and 14:00 12.
        /// </summary>
        private static List<ScheduleZoneSwitchPoint> FullSwitchPoints(int maxSwitchPoints)
        {
            int comfortTemp = 21;
            int ecoTemp = 12;
            int offTemp = 17;
            return new List<ScheduleZoneSwitchPoint>
            {
                new ScheduleZoneSwitchPoint{TimeOfDay = new TimeSpan(6, 0, 0), HeatSetpoint = comfortTemp, CoolSetpoint = null, DeviceType = DeviceType.Flowtemp},
                new ScheduleZoneSwitchPoint{TimeOfDay = new TimeSpan(9, 0, 0), HeatSetpoint = ecoTemp, CoolSetpoint = null, DeviceType = DeviceType.Flowtemp},
                new ScheduleZoneSwitchPoint{TimeOfDay = new TimeSpan(12, 0, 0), HeatSetpoint = comfortTemp, CoolSetpoint = null, DeviceType = DeviceType.Flowtemp},
                new ScheduleZoneSwitchPoint{TimeOfDay = new TimeSpan(14, 0, 0), HeatSetpoint = ecoTemp, CoolSetpoint = null, DeviceType = DeviceType.Flowtemp},
                new ScheduleZoneSwitchPoint{TimeOfDay = new TimeSpan(16, 0, 0), HeatSetpoint = comfortTemp, CoolSetpoint = null, DeviceType = DeviceType.Flowtemp},
                new ScheduleZoneSwitchPoint{TimeOfDay = new TimeSpan(20, 0, 0), HeatSetpoint = offTemp, CoolSetpoint = null, DeviceType = DeviceType.Flowtemp}

            }.Take(maxSwitchPoints).ToList();
        }
        /// <summary>
        /// Weekend variant of the cool-setpoint schedule, with six heat/cool pairs. Every caller
        /// passes 4, so only the points from 06:00 to 14:00 remain, the same four as on weekdays.
        /// </summary>
        private static List<ScheduleZoneSwitchPoint> FullNaSwitchPoints(int maxSwitchPoints, HeatingSystemType systemType)
        {
            var isFanEnabled = systemType == HeatingSystemType.LantaliaThermostat;
            return new List<ScheduleZoneSwitchPoint>
            {
                GetSwitchPoint(6, 21, 23, FanMode.CirculationLow, isFanEnabled),
                GetSwitchPoint(9, 12, 20, FanMode.StopAndTempHold, isFanEnabled),
                GetSwitchPoint(12, 21, 25, FanMode.FanAuto, isFanEnabled),
                GetSwitchPoint(14, 12, 20, FanMode.StopAndTempHold, isFanEnabled),
                GetSwitchPoint(16, 21, 26, FanMode.CirculationLow, isFanEnabled),
                GetSwitchPoint(20, 17, 24, FanMode.FanAuto, isFanEnabled),

            }.Take(maxSwitchPoints).ToList();
        }
        /// <summary>
        /// Builds an on-the-hour switch point with both heat and cool setpoints. The time argument
        /// is a whole hour from 0 to 23, fed into a TimeSpan.
        /// </summary>
        private static ScheduleZoneSwitchPoint GetSwitchPoint(int time, int heatSetPoint, int coolSetPoint, FanMode fanmode,
            bool isFanEnabled)
        {
            var point = new ScheduleZoneSwitchPoint
            {
                TimeOfDay = new TimeSpan(time, 0, 0),
                HeatSetpoint = heatSetPoint,
                CoolSetpoint = coolSetPoint,
                DeviceType = DeviceType.Flowtemp
            };
            // The fan mode is set only for LANTALIA thermostats. Other systems leave FanMode at
            // its default.
            if (isFanEnabled)
            {
                point.FanMode = fanmode;
            }

            return point;
        }

        /// <summary>
        /// Builds a Monday-to-Sunday schedule. Weekdays use the shorter default point set and the
        /// weekend uses the full one, each capped at maxSwitchPoints.
        /// </summary>
        private static List<ScheduleZoneDay> DefaultZoneSchedule(int maxSwitchPoints, LocationItemModel location)
        {
            // LANTALIA, Vision Pro and generic thermostats use the variants with cool setpoints. All
            // other systems use the variants with heat setpoints only.
            bool isGenericThermostat = (location.HeatingSystemType is HeatingSystemType.GenericThermostat)
                                       || (location.HeatingSystemType is HeatingSystemType.LantaliaThermostat)
                                       || (location.HeatingSystemType is HeatingSystemType.VisionPro);
            // Each day calls its generator separately, so no two days share a list instance.
            // Editing one day's points cannot change another day.
            return new List<ScheduleZoneDay>
            {
                new ScheduleZoneDay
                {
                    DayOfWeek = DayOfWeek.Monday,
                    SwitchPoints = isGenericThermostat ? DefaultNaSwitchPoints(maxSwitchPoints, location.HeatingSystemType) : DefaultSwitchPoints(maxSwitchPoints)
                },
                new ScheduleZoneDay
                {
                    DayOfWeek = DayOfWeek.Tuesday,
                    SwitchPoints = isGenericThermostat ? DefaultNaSwitchPoints(maxSwitchPoints, location.HeatingSystemType) : DefaultSwitchPoints(maxSwitchPoints)
                },
                new ScheduleZoneDay
                {
                    DayOfWeek = DayOfWeek.Wednesday,
                    SwitchPoints = isGenericThermostat ? DefaultNaSwitchPoints(maxSwitchPoints, location.HeatingSystemType) : DefaultSwitchPoints(maxSwitchPoints)
                },
                new ScheduleZoneDay
                {
                    DayOfWeek = DayOfWeek.Thursday,
                    SwitchPoints = isGenericThermostat ? DefaultNaSwitchPoints(maxSwitchPoints, location.HeatingSystemType) : DefaultSwitchPoints(maxSwitchPoints)
                },
                new ScheduleZoneDay
                {
                    DayOfWeek = DayOfWeek.Friday,
                    SwitchPoints = isGenericThermostat ? DefaultNaSwitchPoints(maxSwitchPoints, location.HeatingSystemType) : DefaultSwitchPoints(maxSwitchPoints)
                },
                new ScheduleZoneDay
                {
                    DayOfWeek = DayOfWeek.Saturday,
                    SwitchPoints = isGenericThermostat ? FullNaSwitchPoints(maxSwitchPoints, location.HeatingSystemType) : FullSwitchPoints(maxSwitchPoints)
                },
                new ScheduleZoneDay
                {
                    DayOfWeek = DayOfWeek.Sunday,
                    SwitchPoints = isGenericThermostat ? FullNaSwitchPoints(maxSwitchPoints, location.HeatingSystemType) : FullSwitchPoints(maxSwitchPoints)
                }
            };
        }

        /// <summary>
        /// Recomputed on each access. Every day calls HotWaterSwitchPoints again, so each day gets
        /// its own list.
        /// </summary>
        private static List<ScheduleZoneDay> DefaultDhwSchedule => new List<ScheduleZoneDay>
        {
            new ScheduleZoneDay{DayOfWeek = DayOfWeek.Monday, SwitchPoints = HotWaterSwitchPoints},
            new ScheduleZoneDay{DayOfWeek = DayOfWeek.Tuesday, SwitchPoints = HotWaterSwitchPoints},
            new ScheduleZoneDay{DayOfWeek = DayOfWeek.Wednesday, SwitchPoints = HotWaterSwitchPoints},
            new ScheduleZoneDay{DayOfWeek = DayOfWeek.Thursday, SwitchPoints = HotWaterSwitchPoints},
            new ScheduleZoneDay{DayOfWeek = DayOfWeek.Friday, SwitchPoints = HotWaterSwitchPoints},
            new ScheduleZoneDay{DayOfWeek = DayOfWeek.Saturday, SwitchPoints = HotWaterSwitchPoints},
            new ScheduleZoneDay{DayOfWeek = DayOfWeek.Sunday, SwitchPoints = HotWaterSwitchPoints}
        };

        /// <summary>
        /// Builds one schedule entry per seed location, with one entry per zone, from a fresh copy
        /// of the location data. The zone ids therefore match the ids used by _locationSystems and
        /// GetDevice.
        /// </summary>
        private static List<LocationSchedule> GetInitialSchedule => GetLocationDemoData
            .Select(location =>
                new LocationSchedule
                {
                    LocationId = location.Id,
                    ZoneSchedules = location.Zones.Select(x =>
                        new ScheduleZone
                        {
                            ZoneName = x.Name,
                            ZoneId = x.Id,
                            DailySchedules = GetDailyScheduleForLocationAndZone(location, x),
                            HasSchedule = true,
                            IsProgrammable = true,
                            ScheduleMaxSetPoints = GetMaxSetPointsForSystem(location.HeatingSystemType),
                            ScheduleMinSetPoints = GetMinSetPointsForSystem(location.HeatingSystemType)
                        }
                    ).ToList()
                }
            ).ToList();

        /// <summary>
        /// Maximum number of switch points reported for each system type: 4 for EvoTouch,
        /// LantaliaThermostat and VisionPro, and 6 for EvoHome and every other type, including
        /// JTouch and GenericThermostat.
        /// </summary>
        private static int GetMaxSetPointsForSystem(HeatingSystemType systemType)
        {
            switch (systemType)
            {
                case HeatingSystemType.EvoTouch:
                case HeatingSystemType.LantaliaThermostat:
                case HeatingSystemType.VisionPro:
                    return 4;
                case HeatingSystemType.EvoHome:
                default:
                    return 6;
            }

        }
        /// <summary>
        /// Minimum number of switch points reported: 1 for EvoHome and 0 for every other type.
        /// </summary>
        private static int GetMinSetPointsForSystem(HeatingSystemType systemType)
        {
            switch (systemType)
            {
                case HeatingSystemType.EvoHome:
                    return 1;
                case HeatingSystemType.EvoTouch:
                case HeatingSystemType.LantaliaThermostat:
                case HeatingSystemType.VisionPro:
                default:
                    return 0;
            }

        }
        /// <summary>
        /// Hot-water zones get the fixed hot-water week. Other zones get a week capped at 6 points
        /// for EvoHome and 4 for every other type. Example: EvoTouch location "3" gets three
        /// weekday points and the first four weekend points.
        /// </summary>
        private static List<ScheduleZoneDay> GetDailyScheduleForLocationAndZone(LocationItemModel location, ZoneItemModel zone)
        {
            return zone.ThermostatType == ThermostatModelType.DHW
                ? DefaultDhwSchedule
                : DefaultZoneSchedule(
                    location.HeatingSystemType == HeatingSystemType.EvoHome
                        ? 6
                        : 4, location);
        }
        #endregion

        #region Get TimezoneId        
        /// <summary>
        ///  Gets the timezonedata
        /// </summary>
        /// <returns>timezoneitemmodel</returns>
        public List<TimeZoneItemModel> GetTimeZones()
        {
            // Deserializes the time-zone JSON again on every call, so each caller gets its own
            // list.
            return JsonConvert.DeserializeObject<List<TimeZoneItemModel>>(TimeZoneUtils.Instance.TimeZoneItemsJsonString);
        }
        #endregion

        #region Vendor Data

        /// <summary>
        /// Recomputed on each access. The constructor reads it once, and its UserId matches the
        /// demo user's.
        /// </summary>
        private static SmartConnectionVendorData GetSmartConnectionVendorData => new SmartConnectionVendorData
        {
            Key = "SecuritySystems",
            VendorPrefix = "lantalia.emea.honeywell",
            UserId = "123456789",
            Locations = GetSmartConnectionLocationData()
        };

        /// <summary>
        /// Smart-connection settings for locations "0" and "1", the two seed locations with a
        /// security system. Each maps the armed, partialArmed and disarmed states to one
        /// quick-action name.
        /// </summary>
        private static List<VendorDataLocation> GetSmartConnectionLocationData()
        {
            return new List<VendorDataLocation>
            {
                new VendorDataLocation
                {
                    LocationId = "0",
                    SecurityUsername = "securitydemouser0",
                    Config = new SmartConnectionConfig()
                    {
                        SeenSmartConnectionInfo = true,
                        SmartConnections = new List<Dictionary<string, string>>()
                        {
                            new Dictionary<string, string>
                            {
                                {
                                    "armed", "Economy"
                                }
                            },
                            new Dictionary<string, string>
                            {
                                {
                                    "partialArmed", "Away"
                                }
                            },
                            new Dictionary<string, string>
                            {
                                {
                                    "disarmed", "Away"
                                }
                            }
                        }
                    }
                },
                new VendorDataLocation
                {
                    LocationId = "1",
                    SecurityUsername = "securitydemouser1",
                    Config = new SmartConnectionConfig()
                    {
                        SeenSmartConnectionInfo = true,
                        SmartConnections = new List<Dictionary<string, string>>()
                        {
                            new Dictionary<string, string>
                            {
                                {
                                    "armed", "Economy"
                                }
                            },
                            new Dictionary<string, string>
                            {
                                {
                                    "partialArmed", "Away"
                                }
                            },
                            new Dictionary<string, string>
                            {
                                {
                                    "disarmed", "Away"
                                }
                            }
                        }
                    }
                }
            };
        }

        /// <inheritdoc cref="IDemoService.GetAllSmartLocationVendorData"/>
        public SmartConnectionVendorData GetAllSmartLocationVendorData()
        {
            // Returns the live per-instance object, so edits a caller makes to it persist.
            return _smartConnectionVendorData;
        }

        /// <inheritdoc cref="IDemoService.UpdateSmartLocationVendorData"/>
        public void UpdateSmartLocationVendorData(UpdateSmartConnectionVendorDataRequest updateVendorDataRequest)
        {
            // Replaces the whole list with the request's reference. Key, VendorPrefix and UserId
            // stay as seeded.
            _smartConnectionVendorData.Locations = updateVendorDataRequest.Locations;
        }




        /// <inheritdoc cref="IDemoService.GetWeatherTodayResponse"/>
        public WeatherTodayResponse GetWeatherTodayResponse()
        {
            // Fixed response that ignores location and time: rain, 12 degrees metric, 65 percent
            // humidity.
            return new WeatherTodayResponse()
            {
                Description = "RAIN",
                Temperature = 12,
                DisplayedUnits = Models.Enums.WeatherDisplayedUnits.Metric,
                Icon = Models.Enums.WeatherType.RainShowers,
                Humidity = 65
            };
        }

        /// <inheritdoc cref="IDemoService.GetForecastResponse"/>
        public ForecastResponse GetForecastResponse()
        {
            // Builds five daily entries starting today. Each later day has temperatures one higher
            // than the day before.
            var forecasts = new List<Forecast>();
            for (var i = 0; i < 5; i++)
            {
                // The icon is the WeatherType value 17 + i, so the five days take the consecutive
                // values 17 to 21.
                forecasts.Add(new Forecast()
                {
                    Date = DateTime.Today.AddDays(i),
                    TemperatureMax = 10 + i,
                    TemperatureMin = 14 + i,
                    Icon = (Models.Enums.WeatherType)(17 + i)
                });
            }

            return new ForecastResponse()
            {
                Forecasts = forecasts
            };
        }

        #endregion
    }
}
