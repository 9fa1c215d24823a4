/*
 * Handles settings requests for notification settings, location details, notification emails,
 * zones, zone and camera order, and time zones. Each method reads from or writes to the injected
 * service, wraps the result in a response whose status is Success, and waits 250 ms before
 * returning. No method sets any other status or catches exceptions, so an exception from the
 * service surfaces when the caller awaits the returned task.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Honeywell.DataServices.Common.Facades.Models;
using Jallavik.Utilities;
using Lantalia.DataServices.Facades.Interfaces;
using Lantalia.DataServices.Facades.Models.Enums;
using Lantalia.DataServices.Facades.Models.Models;
using Lantalia.DataServices.Facades.Models.RequestResponses.App;
using Lantalia.DataServices.Utilities;


namespace Lantalia.DataServices.Facades.Demo.AppFacade
{
    public class SettingsFacade : ISettingsFacade
    {
        /// <summary>
        /// Injected once and used by every method except GetNotificationEmails.
        /// </summary>
        private readonly IDemoService _demoService;

        public SettingsFacade(IDemoService demoService)
        {
            _demoService = demoService;
        }

        public async Task<ResponseData<SystemNotificationResponse>> GetSystemNotificationSettings(SystemNotificationRequest systemNotificationRequest)
        {
            var responseData = new ResponseData<SystemNotificationResponse>()
            {
                Status = ResponseStatus.Success,
                Content = _demoService.GetNotificationSettings()
            };

            // The content is already fetched at this point, so the delay only postpones completion
            // and does not change the data.
            await Task.Delay(250);

            return responseData;
        }

        public async Task<ResponseBase> UpdateSystemNotificationSettings(SystemNotificationRequest systemNotificationRequest, SettingsNotificationsRequestType notificationsType)
        {
            // Only the request's Settings and the separate notification type reach the service.
            _demoService.SetNotificationSettings(systemNotificationRequest.Settings, notificationsType);

            var responseData = new ResponseBase()
            {
                Status = ResponseStatus.Success
            };

            await Task.Delay(250);
            return responseData;
        }

        public async Task<ResponseData<LocationInfoResponse>> GetLocationInformation(LocationInfoRequest locationInfoRequest)
        {
            // The location comes from the service by the request's id; if it is null, the member
            // accesses below throw a NullReferenceException.
            LocationItemModel location = _demoService.GetLocation(locationInfoRequest.LocationId);
            // Built from the location's own two time zone fields rather than taken from the list
            // below, so it need not be an object inside TimeZoneItems.
            TimeZoneItemModel currentTimeZoneItem = new TimeZoneItemModel
            {
                TimeZoneId = location.TimeZoneId,
                DisplayName = location.TimeZoneDisplayName
            };

            List<TimeZoneItemModel> timeZones = _demoService.GetTimeZones();

            // The country string is converted to the Country enum, and the gateway MAC is a fixed
            // literal rather than a value from the location.
            var responseData = new ResponseData<LocationInfoResponse>()
            {
                Status = ResponseStatus.Success,
                Content = new LocationInfoResponse
                {
                    LocationName = location.Name,
                    City = location.City,
                    Country = Enum<Country>.Parse(location.Country),
                    StreetAddress = location.StreetAddress,
                    PostCode = location.Postcode,
                    GatewayMac = "11D08T87765G",
                    LocationType = location.Type,
                    CurrentTimeZoneItem = currentTimeZoneItem,
                    TimeZoneItems = timeZones
                }
            };

            await Task.Delay(250);

            return responseData;
        }

        public async Task<ResponseData<NotificationInfoResponse>> GetNotificationEmails(SettingsBaseRequest settingsBaseRequest)
        {
            // The same two addresses are returned whatever the request contains.
            List<string> emails = new List<string>
            {
                "jane.doe@email.com",
                "john.doe@email.com"
            };
            var responseData = new ResponseData<NotificationInfoResponse>()
            {
                Status = ResponseStatus.Success,
                Content = new NotificationInfoResponse
                {
                    Emails = emails
                }
            };

            await Task.Delay(250);
            return responseData;
        }

        public async Task<ResponseData<ZoneInfoResponse>> GetZoneListData(SettingsBaseRequest settingsBaseRequest)
        {
            // The location id is passed as it is here but as a string to the zone order lookup on
            // the next line.
            var evoTouchSystem = _demoService.GetEvoTouchSystem(settingsBaseRequest.LocationId);
            var zones = _demoService.ZoneOrderForLocations(settingsBaseRequest.LocationId.ToString());
            // The system's zones are rearranged by the stored ZoneOrder indices before mapping, so
            // the response keeps that order.
            var zoneList = ZoneUtils.OrderListFromIndices(zones.ZoneOrder, evoTouchSystem.Zones);

            // IsHotWater is true only for zones whose thermostat type is DomesticHotWater; any
            // other type gives false.
            List<ZoneResponse> responseZoneResponse = zoneList.Select((x, i) => new ZoneResponse
            {
                Id = x.Id,
                Name = x.Name,
                IsHotWater = x.ThermostatType == ThermostatModelType.DomesticHotWater
            }).ToList();

            var responseData = new ResponseData<ZoneInfoResponse>()
            {
                Status = ResponseStatus.Success,
                Content = new ZoneInfoResponse
                {
                    Zones = responseZoneResponse
                }
            };

            await Task.Delay(250);
            return responseData;
        }

        public async Task<ResponseBase> UpdateZoneOrder(UpdateZoneOrderDataRequest updateZoneOrderDataRequest)
        {
            _demoService.SetZoneOrderForLocations(updateZoneOrderDataRequest);
            var responseData = new ResponseBase()
            {
                Status = ResponseStatus.Success
            };
            await Task.Delay(250);
            return responseData;
        }

        public async Task<ResponseBase> UpdateZoneName(UpdateZoneNameRequest updateZoneDataRequest)
        {
            _demoService.SetZoneName(updateZoneDataRequest.ZoneId, updateZoneDataRequest.ZoneName);
            var responseData = new ResponseBase()
            {
                Status = ResponseStatus.Success
            };
            await Task.Delay(250);
            return responseData;
        }

        public async Task<ResponseBase> UpdateSecurityCameraOrder(UpdateSecurityCameraOrderDataRequest updateSecurityCameraOrderDataRequest)
        {
            // Mutates the caller's request object in place, so key "Front" becomes
            // "Security_Front"; passing the same object twice gives "Security_Security_Front".
            updateSecurityCameraOrderDataRequest.UserData.Key = "Security_" + updateSecurityCameraOrderDataRequest.UserData.Key;
            _demoService.SetSecurityCameraOrderForLocations(updateSecurityCameraOrderDataRequest);
            var responseData = new ResponseBase()
            {
                Status = ResponseStatus.Success
            };
            await Task.Delay(250);
            return responseData;
        }

        /// <summary>
        /// Uses the same service list that GetLocationInformation places in TimeZoneItems.
        /// </summary>
        public async Task<ResponseData<TimeZoneInfoResponse>> GetTimeZones(string accessToken)
        {
            var response = _demoService.GetTimeZones();
            var responseData = new ResponseData<TimeZoneInfoResponse>()
            {
                Status = ResponseStatus.Success,
                Content = new TimeZoneInfoResponse
                {
                    TimeZones = response
                }
            };
            await Task.Delay(250);
            return responseData;
        }
    }
}
