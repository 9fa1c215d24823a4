/*
 * Serves location requests from the IDemoService passed to the constructor. Read methods build
 * response models from the service's locations, evo touch system, zone order and location details.
 * The fan mode, system mode and location-only updates hand their request to the service. The
 * gateway and location add/delete calls only return Success. Every method does its service work
 * first and then waits 250 ms before returning. LocationSystem relies on ZoneUtils to order the
 * zones and to fill in the quick-action state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Honeywell.DataServices.Common.Facades.Models;
using Lantalia.DataServices.Facades.Interfaces;
using Lantalia.DataServices.Facades.Models;
using Lantalia.DataServices.Facades.Models.Enums;
using Lantalia.DataServices.Facades.Models.Models;
using Lantalia.DataServices.Facades.Models.RequestResponses.App;
using Lantalia.DataServices.Facades.Models.RequestResponses.Shared;
using Lantalia.DataServices.Facades.Models.RequestResponses.Web;
using Lantalia.DataServices.Utilities;

namespace Lantalia.DataServices.Facades.Demo.AppFacade
{
    public class LocationFacade : ILocationFacade
    {
        /// <summary>
        /// Shared by every method as the only source and sink of location data.
        /// </summary>
        private readonly IDemoService _demoService;

        /// <summary>
        /// The service is stored without a null check, so a null argument fails only when a method
        /// first uses it.
        /// </summary>
        public LocationFacade(IDemoService demoService)
        {
            _demoService = demoService;
        }

        public async Task<ResponseData<MenuLocationResponse>> MenuLocations(MenuLocationRequest menuLocationRequest)
        {
            var responseData = new ResponseData<MenuLocationResponse>
            {
                Status = ResponseStatus.Success,
                Content = new MenuLocationResponse()
            };

            responseData.Content.Locations = _demoService.GetAllLocations();
            // HasGateway is fixed to true regardless of the request. The default location below
            // uses First, which throws InvalidOperationException when no location has Current set,
            // so the service's list must hold at least one such location. If several locations
            // have Current set, the earliest one in the list wins.
            responseData.Content.HasGateway = true;

            // Set the default location to the location marked with "Current = true"
            responseData.Content.DefaultLocation = responseData.Content.Locations.First(x => x.Current);
            
            await Task.Delay(250);
            
            return responseData;
        }

        public async Task<ResponseData<LocationSystemResponse>> LocationSystem(LocationSystemRequest locationSystemRequest, bool updateQuickActions)
        {
            // Only Content is filled here; the response's Status is left as the type's default.
            var responseData = new ResponseData<LocationSystemResponse>
            {
                Content = new LocationSystemResponse()
            };

            // Nothing is added to this list before it becomes AllActiveFaults, so the model always
            // reports no active faults.
            var allFaultsInLocation = new List<ActiveFault>();

            var locationId = locationSystemRequest.LocationId;
            
            // The location and the evo touch system are both looked up with the request's
            // LocationId, so they describe the same location.
            var location = _demoService.GetLocation(locationId);
            
            var evoTouchSystem = _demoService.GetEvoTouchSystem(locationId);
            
            // Get an ordered list of zones
            var zones = ZoneUtils.OrderListFromIndices(_demoService.ZoneOrderForLocations(locationId).ZoneOrder,
                evoTouchSystem.Zones);

            // IsQuickActionActive starts false, and the action type and next time are copied from
            // the system; UpdateQuickActionInformation may change them afterwards.
            var quickActionModel = new QuickActionModel
            {
                QuickAction = evoTouchSystem.QuickActionType,
                QuickActionNextTime = evoTouchSystem.QuickActionNextTime,
                IsQuickActionActive = false
            };
            
            // The quick-action update runs only when the location has zones. With an empty zone
            // list, the model keeps the values copied from the system.
            if (zones.Count > 0)
            {
                // The request's QuickAction and the zone count are the inputs the update uses to
                // adjust the model.
                ZoneUtils.UpdateQuickActionInformation(quickActionModel, zones.Count(), locationSystemRequest.QuickAction);
            }

            // Merges three sources: ids and ordered zones from the system, heating, view, mode,
            // daylight-saving and offset settings from the location, and faults from the empty
            // list.
            var locationModel = new LocationItemModel
            {
                Id = locationId, // Set the ID
                SystemDeviceId = evoTouchSystem.SystemDeviceId, // Set the System ID
                Zones = zones,
                QuickActionStatus = quickActionModel,
                HeatingSystemType = location.HeatingSystemType,
                LocationViewType = location.LocationViewType,
                SystemModesConfiguration = location.SystemModesConfiguration,
                AllActiveFaults = allFaultsInLocation,
                SupportsDaylightSaving = location.SupportsDaylightSaving,
                TimeOffset = location.TimeOffset
            };

            responseData.Content.LocationModel = locationModel;
            
            await Task.Delay(250);
            
            return responseData;
        }

        /// <summary>
        /// Neither the request nor systemId is read; the response always reports no lost gateway
        /// communication.
        /// </summary>
        public async Task<ResponseData<LocationAlertResponse>> LocationAlerts(LocationAlertRequest locationAlertRequest, string systemId)
        {
            var responseData = new ResponseData<LocationAlertResponse>
            {
                Status = ResponseStatus.Success,
                Content = new LocationAlertResponse
                {
                    HasGatewayCommunicationLostAlerts = false
                }
            };      
            
            await Task.Delay(250);
            return responseData;
        }
        
        /// <summary>
        /// Update for fan modes
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public async Task<ResponseData<RecordCreatedResponse>> UpdateZoneFanModeSettings(ZoneFanModeUpdateRequest request)
        {
            // The service applies the request before the delay. The Success response carries no
            // Content, so no created-record data reaches the caller.
            _demoService.SetFanMode(request);

            var responseData = new ResponseData<RecordCreatedResponse>
            {
                Status = ResponseStatus.Success,
            };

            await Task.Delay(250);
            
            return responseData;
        }

        /// <summary>
        /// Update for system modes
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        public async Task<ResponseData<RecordCreatedResponse>> UpdateZoneSystemModeSettings(ZoneSystemModeUpdateRequest request)
        {
            // Same pattern as the fan mode update: the service applies the change first, and the
            // response carries only Success.
            _demoService.SetSystemMode(request);

            var responseData = new ResponseData<RecordCreatedResponse>
            {
                Status = ResponseStatus.Success,
            };

            await Task.Delay(250);
            
            return responseData;
        }

        /// <summary>
        /// The culture is not read. The list always holds one entry with zero current and base
        /// offsets and no daylight saving.
        /// </summary>
        public async Task<ResponseData<GetTimeZonesResponse>> GetTimeZones(string culture)
        {
            var responseData = new ResponseData<GetTimeZonesResponse>
            {
                Status = ResponseStatus.Success,
                Content = new GetTimeZonesResponse
                {
                    TimeZones = new List<TimeZoneItemModel>
                    {
                        new TimeZoneItemModel
                        {
                            // The id string is the enum member's name produced by ToString.
                            TimeZoneId = TimeZoneId.GMTStandardTime.ToString(),
                            DisplayName = "Test",
                            CurrentOffsetMinutes = 0,
                            OffsetMinutes = 0,
                            SupportsDaylightSavingTime = false
                        }
                    }
                }
            };

            await Task.Delay(250);

            return responseData;
        }
        
        public async Task<ResponseData<LocationsResponse>> LocationsList(LocationsRequest locationsRequest)
        {
            // Built with neither Status nor Content set, so callers receive the type's default
            // values.
            var responseData = new ResponseData<LocationsResponse>();

            await Task.Delay(250);

            return responseData;
        }
        
        /// <summary>
        /// The request is not read and the service is not called; the method only waits and returns
        /// Success.
        /// </summary>
        public async Task<ResponseBase> DeleteGateway(GetByIdRequest request)
        {
            var responseData = new ResponseBase
            {
                Status = ResponseStatus.Success,
            };

            await Task.Delay(250);
            
            return responseData;
        }
        
        /// <summary>
        /// No record is added through the service, and the Success response has no Content.
        /// </summary>
        public async Task<ResponseData<RecordCreatedResponse>> AddLocation(AddLocationRequest request)
        {
            var responseData = new ResponseData<RecordCreatedResponse>
            {
                Status = ResponseStatus.Success,
            };

            await Task.Delay(250);
            
            return responseData;
        }

        /// <summary>
        /// The service is not called, so the location stays in whatever the service returns
        /// afterwards.
        /// </summary>
        public async Task<ResponseBase> DeleteLocation(DeleteLocationRequest request)
        {
            var responseData = new ResponseBase
            {
                Status = ResponseStatus.Success,
            };

            await Task.Delay(250);
            
            return responseData;
        }

        public async Task<ResponseBase> UpdateLocationOnly(UpdateLocationOnlyRequest request)
        {
            var responseData = new ResponseBase
            {
                Status = ResponseStatus.Success,
            };

            // The id is passed separately alongside the whole request, which also carries it.
            _demoService.UpdateLocationInfo(request.LocationId, request);
            
            await Task.Delay(250);
            
            return responseData;
        }
    }
}
