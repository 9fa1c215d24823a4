/*
 * Builds a user's location list from three kinds of remote call: the installation info for all
 * locations, one vendor data entry listing which locations have a security system, and then the
 * live status of each location in turn. Every call goes through the reauthentication helper with
 * the token pair held on the request. Each location becomes a LocationItemModel, and
 * ZonesToZoneItemList merges its live zone status with the setpoint limits from its installation
 * info. The list is sorted by name, a non-OK location call becomes a mapped error code, and any
 * exception becomes a single LantaliaError.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using HttpStatusCode = System.Net.HttpStatusCode;
using System.Threading.Tasks;
using Honeywell.DataServices.Common.Facades.Models;
using RestSharp.Shim;
using Jallavik.Utilities;
using RenleTec.WebApi.Models.EMEA.Common.Enums;
using RenleTec.WebApi.Models.EMEA.Common.Responses;
using RenleTec.WebApi.Models.EMEA.Location.Enums;
using RenleTec.WebApi.Models.EMEA.Location.Requests;
using RenleTec.WebApi.Models.EMEA.Location.Responses;
using RenleTec.WebApi.Models.EMEA.TemperatureZone.Enums;
using RenleTec.WebApi.Models.EMEA.TemperatureZone.Response;
using RenleTec.WebApi.Models.EMEA.UserAccount.Responses;
using Lantalia.DataServices.Facades.Interfaces;
using Lantalia.DataServices.Facades.Models.Enums;
using Lantalia.DataServices.Facades.Models.Models;
using Lantalia.DataServices.Facades.Models.RequestResponses.Web;

namespace Lantalia.DataServices.Facades.Lantalia.AppFacade
{
    public partial class LocationFacade : ReAutheticationFacade, ILocationFacade
    {
        /// <summary>
        /// Makes 2 + N remote calls, where N is the number of locations, one after another; with 3
        /// locations that is 5 calls before the response is returned.
        /// </summary>
        public async Task<ResponseData<LocationsResponse>> Get(LocationsRequest request)
        {
            // One response object collects the refreshed tokens, the content and the status, so a
            // token refresh reported by the first call still reaches the caller on the success
            // path.
            var response = new ResponseData<LocationsResponse>();
            // Both raw responses are declared outside the try so the error mapping after it can
            // read the locations status code and content.
            IRestResponse getLocationsResponse = null;
            IRestResponse getVendorDataResponse = null;
            try
            {
                // The returned operation carries the raw response, a result saying whether tokens
                // were refreshed, and the access and refresh token pair the helper ended with.
                var operation = await Reauthenticator(
                    accessToken => _eventAggregator.GetLocations(new LocationRequest(), accessToken), request.RefreshToken, request.AccessToken).ConfigureAwait(false);
                getLocationsResponse = operation.Response;

                // Writing the new pair back onto the request makes the vendor data and status
                // calls below start from the refreshed tokens, not the ones the caller sent.
                if (operation.Result == ReauthenticationResult.Reauthenticated)
                {
                    response.ReauthenticatedResponseBuilder(operation.AccessToken, operation.RefreshToken);
                    request.AccessToken = operation.AccessToken;
                    request.RefreshToken = operation.RefreshToken;
                }
                // The vendor data call's own result is not inspected, so only its response is
                // kept.
                operation = await Reauthenticator(
                    accessToken => _eventAggregator.GetVendorData(new VendorDataRequest{ Key = "SecuritySystemsLinks"}, accessToken), request.RefreshToken, request.AccessToken).ConfigureAwait(false);
                getVendorDataResponse = operation.Response;

                // When the locations call is not OK, control skips the whole block and falls out
                // of the try to the error mapping at the end of the method.
                if (getLocationsResponse.StatusCode == (int) HttpStatusCode.OK)
                {
                    //Locations
                    var locationList = _serialisationService.DeserializeObject<List<LocationInstallationInfoResponse>>(getLocationsResponse.Content);
                
                    var locationResponseDataList = new List<LocationItemModel>();

                    LocationToSecuritySystemLinks securityLocations = null;

                    // A vendor data failure is not fatal: securityLocations stays null and every
                    // location gets HasSecuritySystem false.
                    if (getVendorDataResponse.StatusCode == (int)HttpStatusCode.OK)
                    {
                        var vendorData = _serialisationService.DeserializeObject<VendorDataResponse>(getVendorDataResponse.Content);
                        // The vendor entry's Value holds serialized text, so it is deserialized a
                        // second time to get the location links.
                        securityLocations =_serialisationService.DeserializeObject<LocationToSecuritySystemLinks>(vendorData.Value);
                    }

                    // Each pass issues its own status request with the current request tokens and
                    // waits for it before the next location starts.
                    foreach (var locationInstallationInfo in locationList)
                    {
                        operation = await Reauthenticator(
                        accessToken =>
                        {
                            var locationRequest = new LocationIdRequest
                            {
                                LocationId = locationInstallationInfo.LocationInfo.LocationId
                            };
                            return _eventAggregator.GetLocationStatus(locationRequest, accessToken);

                        }, request.RefreshToken, request.AccessToken).ConfigureAwait(false);
                        var getLocationStatusResponse = operation.Response;

                        var locationStatus = _serialisationService.DeserializeObject<LocationStatusResponse>(getLocationStatusResponse.Content);

                        // The null checks cover a missing vendor payload and a payload with no
                        // Locations list; a match needs an equal LocationId.
                        var hasSecuritySystem = securityLocations.IsNotNull() && securityLocations.Locations.IsNotNull() && securityLocations.Locations.Any(x => x.LocationId == locationInstallationInfo.LocationInfo.LocationId);
             
                        //Zones
                        var locationZonesList = ZonesToZoneItemList(locationInstallationInfo, locationStatus);

                        // IsOwner compares the location owner's UserId with request.UserId, and
                        // HeatingSystemType comes from the first gateway only, falling back to
                        // None when there is none.
                        var locationItemModel = new LocationItemModel
                        {
                            Name = locationInstallationInfo.LocationInfo.Name,
                            Id = locationInstallationInfo.LocationInfo.LocationId,
                            HasGateways = locationInstallationInfo.Gateways.Count > 0,
                            City = locationInstallationInfo.LocationInfo.City,
                            Country = locationInstallationInfo.LocationInfo.Country.ToString(),
                            Type = locationInstallationInfo.LocationInfo.LocationType,
                            IsOwner = locationInstallationInfo.LocationInfo.LocationOwner.UserId == request.UserId,
                            HasSecuritySystem = hasSecuritySystem,
                            Zones = locationZonesList,
                            HeatingSystemType = locationInstallationInfo.Gateways.Any() ? locationInstallationInfo.Gateways[0].GetSystemTypeFromGateway() : HeatingSystemType.None
                        };
                        locationResponseDataList.Add(locationItemModel);
                    }

                    //Order by Name
                    response.Content = new LocationsResponse {Locations = locationResponseDataList.OrderBy(x=>x.Name).ToList()};
                    
                    // Status is set to OK only here, after every location has been mapped without
                    // an exception.
                    response.Status = ResponseStatus.OK;
                    return response;
                }
            }
            catch (Exception)
            {
                //Lantalia Error
                response.Status = ResponseStatus.Error;
                // Every exception, including deserialization and null reference errors, is
                // reported as the same LantaliaError code, and no detail is kept.
                response.ErrorResponse = new List<ErrorResponse>
                {
                    new ErrorResponse {Code = ErrorCode.LantaliaError}
                };
                // Returning here means the status-code mapping below never runs after an
                // exception, even when the locations call itself succeeded.
                return response;
            }
            // Reached only when the locations call did not return OK; the status code and body
            // decide the error code.
            var code = Helpers.GetBasicErrorCodes(getLocationsResponse.StatusCode, getLocationsResponse.Content);
            return ReturnErrorResponseData(response, code, null);
        }

        /// <summary>
        /// Live status gives the zone list, while the installation info gives the setpoint limits.
        /// Both use only the first gateway and first temperature control system, so a home with no
        /// gateway or system gets an empty zone list.
        /// </summary>
        private List<ZoneItemModel> ZonesToZoneItemList(LocationInstallationInfoResponse locationInstallationInfo,
            LocationStatusResponse locationStatus)
        {
            // A location counts as single-zone only when its first gateway's first system has
            // exactly one zone; only then are the system's active faults copied onto the zone as
            // alert flags.
            var isSingleZoneLocation = locationInstallationInfo.Gateways.Count > 0 
                                       && locationInstallationInfo.Gateways[0].TemperatureControlSystems.Count > 0 
                                       && locationInstallationInfo.Gateways[0].TemperatureControlSystems[0].Zones.Count == 1;

            // The heating type is read from the first gateway, or None when there are no gateways,
            // and is only used for each zone's ThermostatModelType text.
            var heatingSytem = locationInstallationInfo.Gateways.Any() ? locationInstallationInfo.Gateways[0].GetSystemTypeFromGateway() : HeatingSystemType.None;

            // Both the live status and the installation info must have a first gateway with at
            // least one control system; if either lacks one, the method returns an empty list
            // instead of indexing past the end.
            if (!locationStatus.Gateways.Any() || !locationStatus.Gateways[0].TemperatureControlSystems.Any()
                || !locationInstallationInfo.Gateways.Any() || !locationInstallationInfo.Gateways[0].TemperatureControlSystems.Any())
            {
                return new List<ZoneItemModel>();
            }

            // Zones come from the live status, and each zone's limits come from the installation
            // zone with the same ZoneId. Heat limits prefer HeatSetpointCapabilities and fall back
            // to SetpointCapabilities, while cool limits and deadband always use
            // SetpointCapabilities. Targets, override flags, mode and until-time prefer
            // HeatSetpointStatus, so a target cool temperature is set only when it is absent.
            // VacationHold counts as an override only on the SetpointStatus path. An unavailable
            // reading is reported as 128.
            return locationStatus.Gateways[0].TemperatureControlSystems[0].Zones.Select(x => new ZoneItemModel
            {
                Id = x.ZoneId,
                IsAlive = x.TemperatureStatus.IsAvailable,
                MaxHeatSetpoint = locationInstallationInfo.Gateways[0].TemperatureControlSystems[0].Zones.FirstOrDefault(y => y.ZoneId == x.ZoneId).HeatSetpointCapabilities != null
                    ? locationInstallationInfo.Gateways[0].TemperatureControlSystems[0].Zones.FirstOrDefault(y => y.ZoneId == x.ZoneId).HeatSetpointCapabilities.MaxHeatSetpoint
                    : locationInstallationInfo.Gateways[0].TemperatureControlSystems[0].Zones.FirstOrDefault(y => y.ZoneId == x.ZoneId).SetpointCapabilities.MaxHeatSetpoint,
                MinHeatSetpoint = locationInstallationInfo.Gateways[0].TemperatureControlSystems[0].Zones.FirstOrDefault(y => y.ZoneId == x.ZoneId).HeatSetpointCapabilities != null
                    ? locationInstallationInfo.Gateways[0].TemperatureControlSystems[0].Zones.FirstOrDefault(y => y.ZoneId == x.ZoneId).HeatSetpointCapabilities.MinHeatSetpoint
                    : locationInstallationInfo.Gateways[0].TemperatureControlSystems[0].Zones.FirstOrDefault(y => y.ZoneId == x.ZoneId).SetpointCapabilities.MinHeatSetpoint,
                MaxCoolSetpoint = locationInstallationInfo.Gateways[0].TemperatureControlSystems[0].Zones.FirstOrDefault(y => y.ZoneId == x.ZoneId).SetpointCapabilities.MaxCoolSetpoint,
                MinCoolSetpoint = locationInstallationInfo.Gateways[0].TemperatureControlSystems[0].Zones.FirstOrDefault(y => y.ZoneId == x.ZoneId).SetpointCapabilities.MinCoolSetpoint,
                Name = x.Name,
                Temperature = x.TemperatureStatus.IsAvailable ? x.TemperatureStatus.Temperature : 128,
                TargetHeatTemperature = x.HeatSetpointStatus == null ? x.SetpointStatus.TargetHeatTemperature : x.HeatSetpointStatus.TargetTemperature,
                TargetCoolTemperature = x.HeatSetpointStatus == null ? x.SetpointStatus.TargetCoolTemperature : null,
                ThermostatType = default(ThermostatModelType),
                OverrideActive = x.HeatSetpointStatus != null ? x.HeatSetpointStatus.SetpointMode == TemperatureZoneSetpointMode.PermanentOverride || x.HeatSetpointStatus.SetpointMode == TemperatureZoneSetpointMode.TemporaryOverride : x.SetpointStatus.SetpointMode == TemperatureZoneSetpointMode.PermanentOverride || x.SetpointStatus.SetpointMode == TemperatureZoneSetpointMode.TemporaryOverride || x.SetpointStatus.SetpointMode == TemperatureZoneSetpointMode.VacationHold,
                HoldTemperaturePermanently = x.HeatSetpointStatus != null ? x.HeatSetpointStatus.SetpointMode == TemperatureZoneSetpointMode.PermanentOverride : x.SetpointStatus.SetpointMode == TemperatureZoneSetpointMode.PermanentOverride,
                SetPointStatus = Helpers.ConvertZoneSetPointModeToLantaliaSetPointMode(x.HeatSetpointStatus?.SetpointMode ?? x.SetpointStatus.SetpointMode),
                NextHeatSetPointTime = x.HeatSetpointStatus != null ? x.HeatSetpointStatus.Until : x.SetpointStatus.Until,
                HasAlerts = isSingleZoneLocation && locationStatus.Gateways[0].TemperatureControlSystems[0].ActiveFaults.Any(),
                HasCommLostAlert = isSingleZoneLocation && locationStatus.Gateways[0].TemperatureControlSystems[0].ActiveFaults.Any(a => a.FaultType == FaultType.CommsFault),
                CurrentFanSetting = GetCurrentFanModeFromZone(locationStatus.Gateways[0].TemperatureControlSystems[0].Zones[0]),
                SetpointDeadband = locationInstallationInfo.Gateways[0].TemperatureControlSystems[0].Zones.FirstOrDefault(y => y.ZoneId == x.ZoneId).SetpointCapabilities.SetpointDeadband,
                ThermostatUnits = "Celsius",
                AllowedThermostatModes = new List<ThermostatMode> { ThermostatMode.Off, ThermostatMode.Heat },
                ThermostatVersion = locationInstallationInfo.Gateways[0].TemperatureControlSystems[0].ModelType.ToString(),
                MacId = locationInstallationInfo.Gateways[0].GatewayInfo.Mac,
                DeviceId = Convert.ToInt64(locationStatus.Gateways[0].TemperatureControlSystems[0].Zones[0].ZoneId),
                ThermostatModelType = heatingSytem.ToString()
            }).ToList();
        }
    }
}
