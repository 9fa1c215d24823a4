/*
 * Builds the app's view of one location by combining two platform calls, location status and
 * installation info. Each call goes through Reauthenticator, so refreshed tokens are handed to the
 * next call. Status supplies live zone, hot water and fault data. Installation info supplies
 * setpoint limits, heating system type, allowed modes and daylight-saving settings. Zones and the
 * hot water item are mapped into one list, which a per-user vendor data entry can reorder, and are
 * then wrapped with quick action state and faults collected from the gateway, system, zones and
 * hot water. A status banner is fetched last; a non-200 from either of the first two calls, or any
 * exception, becomes an error response.
 */
namespace Lantalia.DataServices.Facades.Lantalia.AppFacade
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;

    using Honeywell.DataServices.Common.Facades.Models;
    using Models.Models;
    using Models.RequestResponses.App;
    using Newtonsoft.Json;
    using Jallavik.Utilities;
    using RenleTec.WebApi.Models.EMEA.UserAccount.Responses;

    using global::Lantalia.ApiWrapper;
    using global::Lantalia.DataServices.Facades.Interfaces;
    using global::Lantalia.DataServices.Facades.Models;
    using global::Lantalia.DataServices.Facades.Models.Enums;
    using global::Lantalia.DataServices.Utilities;

    using RenleTec.WebApi.Models.EMEA.Common.Enums;
    using RenleTec.WebApi.Models.EMEA.DomesticHotWater.Enums;
    using RenleTec.WebApi.Models.EMEA.Location.Responses;
    using RenleTec.WebApi.Models.EMEA.TemperatureZone.Enums;

    using Melralix.Status.Facade.Interfaces.Models;
    using ExternalConfigurations;

    using FaultType = global::Lantalia.DataServices.Facades.Models.FaultType;

    public partial class LocationFacade : ReAutheticationFacade, ILocationFacade
    {
        /// <summary>
        /// Returns a ResponseData whose Content holds the location model on success; tokens
        /// refreshed along the way are recorded on the same response, so the caller receives them
        /// on both success and error paths.
        /// </summary>
        public async Task<ResponseData<LocationSystemResponse>> LocationSystem(LocationSystemRequest request, bool updateQuickActions)
        {
            // Created before any call so that token updates from every reauthentication, and the
            // error builders, all work on this one object.
            var response = new ResponseData<LocationSystemResponse>();
            RestSharp.Shim.IRestResponse locationStatus;
            RestSharp.Shim.IRestResponse locInstallationInfoResposne;

            try
            {
                // Get Location Status
                Func<string, Task<RestSharp.Shim.IRestResponse>> getLocation = x => _locationStatusApi.GetStatusAsync(x, request.LocationId, true);
                // Reauthenticator runs the call with the access token and, if a refresh happens,
                // reports Reauthenticated along with the new token pair and the response of the
                // retried call.
                var reauthedLocationStatus = await Reauthenticator(getLocation, request.RefreshToken, request.AccessToken);
                locationStatus = reauthedLocationStatus.Response;

                // update the request token if reauthenticated
                if (reauthedLocationStatus.Result == ReauthenticationResult.Reauthenticated)
                {
                    // Recording the new tokens on the response lets the caller store them; copying
                    // them into the request makes the next call use the refreshed pair rather than
                    // the expired one.
                    response.ReauthenticatedResponseBuilder(reauthedLocationStatus.AccessToken, reauthedLocationStatus.RefreshToken);
                    request.AccessToken = reauthedLocationStatus.AccessToken;
                    request.RefreshToken = reauthedLocationStatus.RefreshToken;
                }

                // Get Location online configuration.
                Func<string, Task<RestSharp.Shim.IRestResponse>> getLocationInstallationInfo = x => _locationInstallationInfoApi.GetInstallationInfoByLocationIdAndIncludeTemperatureControlSystemsAsync(x, request.LocationId, true);
                // Uses the tokens from the request, which the block above may have just replaced.
                var reauthedLocationInstallationInfo = await Reauthenticator(getLocationInstallationInfo, request.RefreshToken, request.AccessToken);
                locInstallationInfoResposne = reauthedLocationInstallationInfo.Response;

                // Same token handover as above, so the vendor data call further down also gets the
                // latest pair.
                if (reauthedLocationInstallationInfo.Result == ReauthenticationResult.Reauthenticated)
                {
                    response.ReauthenticatedResponseBuilder(reauthedLocationInstallationInfo.AccessToken, reauthedLocationInstallationInfo.RefreshToken);
                    request.AccessToken = reauthedLocationInstallationInfo.AccessToken;
                    request.RefreshToken = reauthedLocationInstallationInfo.RefreshToken;
                }

                // Both responses must be 200. If not, control leaves the try block and the error
                // is built from the response that failed.
                if (locationStatus.StatusCode == 200 && locInstallationInfoResposne.StatusCode == 200)
                {
                    // Set before mapping; if deserialization of the status yields null, the method
                    // skips all mapping and still returns Success with no Content, only the banner
                    // status.
                    response.Status = ResponseStatus.Success;

                    // Deserialize json response
                    var locStatus = _serialisationService.DeserializeObject<LocationStatusResponse>(locationStatus.Content);
                    // locSystem is not null-checked; the zone mapping and later steps dereference
                    // it, so a null here ends in the InternalServerError path.
                    var locSystem = _serialisationService.DeserializeObject<LocationInstallationInfoResponse>(locInstallationInfoResposne.Content);

                    if (locStatus != null)
                    {
                        #region AlertsAndQuickAction
                        // Convert.ToBoolean on the count is true for any non-zero count, so this
                        // requires at least one gateway; only the first gateway and its first
                        // temperature control system are read.
                        if (locStatus.Gateways != null && Convert.ToBoolean(locStatus.Gateways.Count))
                        {
                            var allActiveFaults = new List<ActiveFault>();
                            // Fault collection is best-effort: an exception here, for example a
                            // fault name that Enum parse does not know, is swallowed. An exception
                            // in the second AddRange still leaves the gateway faults from the
                            // first in the list.
                            try
                            {
                                allActiveFaults.AddRange(
                                    locStatus.Gateways[0].ActiveFaults.Select(
                                        y => new ActiveFault
                                        {
                                            FaultType = Enum<FaultType>.Parse(y.FaultType.ToString()),
                                            Time = y.Since,
                                            DeviceType = global::Lantalia.DataServices.Facades.Models.Models.DeviceType.Gateway,
                                            DeviceId = locStatus.Gateways[0].GatewayId
                                        }));

                                allActiveFaults.AddRange(
                                  locStatus.Gateways[0].TemperatureControlSystems[0].ActiveFaults.Select(
                                      y => new ActiveFault
                                      {
                                          FaultType = Enum<FaultType>.Parse(y.FaultType.ToString()),
                                          Time = y.Since,
                                          DeviceType = global::Lantalia.DataServices.Facades.Models.Models.DeviceType.Controller,
                                          DeviceId = locStatus.Gateways[0].TemperatureControlSystems[0].SystemId
                                      }));
                            }
                            catch (Exception)
                            {
                            }

                            // Reads the first gateway of the installation info, so installation
                            // info must also list a gateway or the outer catch returns an internal
                            // error.
                            var gatewayHeatingSystemType = Helpers.GetSystemTypeFromGateway(locSystem.Gateways[0]);

                            // The single-zone flag decides below whether controller communication
                            // loss counts as a system alert and whether zone items carry the
                            // system's alerts.
                            var isSingleZoneLocation = IsSingleZoneLocation(gatewayHeatingSystemType);

                            var hasGatewayOrSystemCommAlerts = false;
                            if (allActiveFaults != null)
                            {
                                // Because && binds tighter than ||, gateway and system
                                // communication loss always count, while
                                // TimeAndTemperatureControlCommunicationLost counts only when the
                                // location is not single-zone. Example: a single-zone location
                                // whose only fault is that one gives false.
                                hasGatewayOrSystemCommAlerts = allActiveFaults.Any(
                                       r => r.FaultType == DataServices.Facades.Models.FaultType.GatewayCommunicationLost
                                       || r.FaultType ==
                                       DataServices.Facades.Models.FaultType.TimeAndTemperatureControlCommunicationLost
                                       && !isSingleZoneLocation
                                       || r.FaultType ==
                                       DataServices.Facades.Models.FaultType.SystemCommunicationLost);
                            }

                            // Both ids are read here for the location model built further down.
                            var locationId = locStatus.LocationId;
                            var systemId = locStatus.Gateways[0].TemperatureControlSystems[0].SystemId;

                            // Mode and its end time come from the first system's mode status;
                            // IsQuickActionActive is set later, after the zone list is known.
                            var systemStatus = new QuickActionModel
                            {
                                QuickAction = QuickActionsFacade.ConvertQuickActions(locStatus.Gateways[0].TemperatureControlSystems[0].SystemModeStatus.Mode),
                                QuickActionNextTime = locStatus.Gateways[0].TemperatureControlSystems[0].SystemModeStatus.TimeUntil,

                            };
                            #endregion
                            #region Zones
                            // Zones come from the status response; their limits are looked up per
                            // zone id in the installation info inside the mapping.
                            var zones = locStatus.Gateways[0].TemperatureControlSystems[0].Zones;

                            var zonesItems = new List<ZoneItemModel>();
                            if (zones != null)
                            {
                                zonesItems.AddRange(
                                    zones.Select(
                                        x =>
                                        {
                                            // Substituted as the temperature when a zone reports
                                            // its temperature as unavailable.
                                            const decimal OFFSET = 128;

                                            // For each limit, the installation zone with the same
                                            // ZoneId is found by FirstOrDefault. Heat limits
                                            // prefer HeatSetpointCapabilities and fall back to
                                            // SetpointCapabilities; cool limits and deadband
                                            // always use SetpointCapabilities. No matching zone
                                            // gives a null dereference, which the outer catch
                                            // turns into an internal error.
                                            var zoneModel = new ZoneItemModel
                                            {
                                                Id = x.ZoneId,

                                                IsAlive = x.TemperatureStatus.IsAvailable,
                                                #region SetPointModel

                                                MaxHeatSetpoint = locSystem.Gateways[0].TemperatureControlSystems[0].Zones.FirstOrDefault(y => y.ZoneId == x.ZoneId).HeatSetpointCapabilities != null
                                                ? locSystem.Gateways[0].TemperatureControlSystems[0].Zones.FirstOrDefault(y => y.ZoneId == x.ZoneId).HeatSetpointCapabilities.MaxHeatSetpoint
                                                : locSystem.Gateways[0].TemperatureControlSystems[0].Zones.FirstOrDefault(y => y.ZoneId == x.ZoneId).SetpointCapabilities.MaxHeatSetpoint,

                                                MinHeatSetpoint = locSystem.Gateways[0].TemperatureControlSystems[0].Zones.FirstOrDefault(y => y.ZoneId == x.ZoneId).HeatSetpointCapabilities != null
                                                ? locSystem.Gateways[0].TemperatureControlSystems[0].Zones.FirstOrDefault(y => y.ZoneId == x.ZoneId).HeatSetpointCapabilities.MinHeatSetpoint
                                                : locSystem.Gateways[0].TemperatureControlSystems[0].Zones.FirstOrDefault(y => y.ZoneId == x.ZoneId).SetpointCapabilities.MinHeatSetpoint,

                                                MaxCoolSetpoint = locSystem.Gateways[0].TemperatureControlSystems[0].Zones.FirstOrDefault(y => y.ZoneId == x.ZoneId).SetpointCapabilities.MaxCoolSetpoint,

                                                MinCoolSetpoint = locSystem.Gateways[0].TemperatureControlSystems[0].Zones.FirstOrDefault(y => y.ZoneId == x.ZoneId).SetpointCapabilities.MinCoolSetpoint,

                                                Name = x.Name,
                                                Temperature = x.TemperatureStatus.IsAvailable ? x.TemperatureStatus.Temperature : (decimal?)OFFSET,
                                                TargetHeatTemperature = x.HeatSetpointStatus != null ? x.HeatSetpointStatus.TargetTemperature : x.SetpointStatus.TargetHeatTemperature,
                                                TargetCoolTemperature = x.HeatSetpointStatus != null ? null : x.SetpointStatus.TargetCoolTemperature,

                                                ThermostatType = ThermostatModelType.Zone,
                                                OverrideActive = x.HeatSetpointStatus != null
                                                ? (x.HeatSetpointStatus.SetpointMode == TemperatureZoneSetpointMode.TemporaryOverride || x.HeatSetpointStatus.SetpointMode == TemperatureZoneSetpointMode.PermanentOverride)
                                                : (x.SetpointStatus.SetpointMode == TemperatureZoneSetpointMode.TemporaryOverride || x.SetpointStatus.SetpointMode == TemperatureZoneSetpointMode.PermanentOverride || x.SetpointStatus.SetpointMode == TemperatureZoneSetpointMode.ScheduleOffline),
                                                HoldTemperaturePermanently = x.HeatSetpointStatus != null ? x.HeatSetpointStatus.SetpointMode == TemperatureZoneSetpointMode.PermanentOverride : x.SetpointStatus.SetpointMode == TemperatureZoneSetpointMode.PermanentOverride,

                                                SetPointStatus = Helpers.ConvertZoneSetPointModeToLantaliaSetPointMode(x.HeatSetpointStatus != null ? x.HeatSetpointStatus.SetpointMode : x.SetpointStatus.SetpointMode),
                                                NextHeatSetPointTime = x.HeatSetpointStatus != null ? x.HeatSetpointStatus.Until : x.SetpointStatus.Until,
                                                HasAlerts = isSingleZoneLocation ? locStatus.Gateways[0].TemperatureControlSystems[0].ActiveFaults.Any() : false,
                                                HasCommLostAlert = isSingleZoneLocation ? locStatus.Gateways[0].TemperatureControlSystems[0].ActiveFaults.Any(a => a.FaultType == RenleTec.WebApi.Models.EMEA.Common.Enums.FaultType.TimeAndTemperatureControlCommunicationLost) : false,

                                                CurrentFanSetting = GetCurrentFanModeFromZone(locStatus.Gateways[0].TemperatureControlSystems[0].Zones[0]),
                                                SetpointDeadband = locSystem.Gateways[0].TemperatureControlSystems[0].Zones.FirstOrDefault(y => y.ZoneId == x.ZoneId).SetpointCapabilities.SetpointDeadband
                                            };
                                            #endregion

                                            // A non-null HeatSetpointStatus marks a heat-only
                                            // zone, so the target cool temperature is null. Such a
                                            // zone treats only temporary and permanent overrides
                                            // as active, whereas the SetpointStatus branch also
                                            // counts ScheduleOffline as an override.
                                            return zoneModel;
                                        }));

                                #region GetAllActiveFaultsFromZones
                                // Zone faults carry the zone id and name; as with gateway faults,
                                // any exception while collecting them is swallowed and mapping
                                // continues.
                                try
                                {
                                    allActiveFaults.AddRange(
                                        zones.SelectMany(
                                            x => x.ActiveFaults.Select(y => new ActiveFault
                                            {
                                                FaultType = Enum<FaultType>.Parse(y.FaultType.ToString()),
                                                Time = y.Since,
                                                DeviceType = global::Lantalia.DataServices.Facades.Models.Models.DeviceType.Zone,
                                                DeviceId = x.ZoneId,
                                                Name = x.Name
                                            }).ToList()));
                                }
                                catch (Exception)
                                {
                                }
                                #endregion
                            }

                            #endregion
                        // Hot water, when present, becomes one more ZoneItemModel appended after
                        // the zones, so it sits last until the vendor ordering below is applied.
                        var dhw = locStatus.Gateways[0].TemperatureControlSystems[0].DHW;
                            // Alert flags on the hot water item are always false; its faults go
                            // only into the location's fault list, tagged with the name DHW.
                            if (dhw != null)
                            {
                                #region DomesticHotWater
                                zonesItems.Add(new ZoneItemModel
                                {
                                    Id = dhw.DhwId,
                                    IsAlive = dhw.TemperatureStatus.IsAvailable,
                                    Temperature = dhw.TemperatureStatus.Temperature,
                                    TargetHeatTemperature = dhw.StateStatus.State == DomesticHotWaterState.On ? new decimal(-273.15) : new decimal(-274.15),
                                    ThermostatType = ThermostatModelType.DomesticHotWater,
                                    OverrideActive = dhw.StateStatus.Mode == DomesticHotWaterSetpointMode.TemporaryOverride || dhw.StateStatus.Mode == DomesticHotWaterSetpointMode.PermanentOverride,
                                    HoldTemperaturePermanently = dhw.StateStatus.Mode == DomesticHotWaterSetpointMode.PermanentOverride,
                                    SetPointStatus = Helpers.ConvertLantaliaSetPointStatusToDhwSetPointMode(dhw.StateStatus.Mode),
                                    NextHeatSetPointTime = dhw.StateStatus.Until,

                                    DomesticHotWaterState =
                                        Helpers.ConvertDhwSetPointModeToThermostatMode(dhw.StateStatus.State),
                                    HasAlerts = false,
                                    HasCommLostAlert = false,
                                    HasBatteryLowAlert = false,
                                    HasSensorFailureAlert = false,
                                });
                                #endregion

                                #region GetAllActiveFaultsFromDHW
                                // Best-effort like the other fault blocks: an exception while
                                // reading hot water faults is swallowed.
                                try
                                {
                                    allActiveFaults.AddRange(
                                        dhw.ActiveFaults.Select(
                                            y => new ActiveFault
                                            {
                                                FaultType = Enum<FaultType>.Parse(y.FaultType.ToString()),
                                                Time = y.Since,
                                                DeviceType = global::Lantalia.DataServices.Facades.Models.Models.DeviceType.DomesticHotWater,
                                                DeviceId = dhw.DhwId,
                                                Name = "DHW"
                                            }));
                                }
                                catch (Exception)
                                {
                                }
                                #endregion
                            }

                            #region GetCommuicationControls

                            // Reads a per-user, per-location vendor data entry whose value is a
                            // comma-separated list used to order the zone list.
                            Func<string, Task<RestSharp.Shim.IRestResponse>> getUserConfiguration = x => _vendorDataApi.GetVendorDataByUserIdAndVendorPrefixAndKeyAsync(x, request.UserId, "lantalia.emea.honeywell", request.LocationId);

                            var reauthedCommunicationControls = await Reauthenticator(getUserConfiguration, request.RefreshToken, request.AccessToken);
                            var commResponse = reauthedCommunicationControls.Response;

                            // New tokens are recorded for the caller only; no later call in this
                            // method reads the request tokens.
                            if (reauthedCommunicationControls.Result == ReauthenticationResult.Reauthenticated)
                            {
                                response.ReauthenticatedResponseBuilder(reauthedCommunicationControls.AccessToken, reauthedCommunicationControls.RefreshToken);
                            }

                            // Any status other than 200 skips ordering, leaving zones in status
                            // order with hot water last.
                            if (commResponse.StatusCode == 200)
                            {
                                var vendorData = JsonConvert.DeserializeObject<VendorDataResponse>(commResponse.Content);

                                // Duplicates are removed before ordering, keeping the first
                                // occurrence: a value of "5,3,5" gives the indices 5 and 3.
                                var indices = vendorData.Value.Split(',').Distinct().ToList();
                                zonesItems = ZoneUtils.OrderListFromIndices(indices, zonesItems);
                            }
                            #endregion

                            // Reset first so that it stays false when the list is empty; with zero
                            // items, UpdateQuickActionInformation is not called.
                            systemStatus.IsQuickActionActive = false;

                        // The list can be empty only when the status lists no zones and no hot
                        // water.
                        if (zonesItems.Count > 0)
                            {
                                // Receives the final item count, hot water included, and the quick
                                // action requested by the client.
                                ZoneUtils.UpdateQuickActionInformation(systemStatus, zonesItems.Count(), request.QuickAction);
                            }

                            // HeatingSystemType is computed again from the same gateway, so it
                            // matches the value used earlier for the single-zone decision.
                            response.Content = new LocationSystemResponse
                                {
                                    LocationModel =
                                        new LocationItemModel
                                            {
                                                Id = locationId,

                                                SupportsDaylightSaving =
                                                    locSystem.LocationInfo.UseDaylightSaveSwitching,
                                                TimeOffset = GetTimeOffset(locSystem.LocationInfo),

                                                SystemDeviceId = systemId,
                                                Zones = zonesItems,
                                                QuickActionStatus = systemStatus,

                                                HasCommLostSystemOrGatewayAlert = hasGatewayOrSystemCommAlerts,

                                                #region CommissioningData
                                                HeatingSystemType =
                                                    Helpers.GetSystemTypeFromGateway(
                                                        locSystem.Gateways[0]),

                                                AllActiveFaults = allActiveFaults,

                                                #endregion
                                            }
                                };
                            // Set after construction because it is derived from HeatingSystemType
                            // on the model just built.
                            response.Content.LocationModel.LocationViewType =
                                Helpers.GetLocationViewTypeFromHeatSystemType(response.Content.LocationModel.HeatingSystemType);

                            #region SystemModesCommissioning
                            // Allowed modes come from the first system of the installation info;
                            // AutoWithEco and DayOff are removed after translation, so they never
                            // appear in the app's mode list.
                            response.Content.LocationModel.SystemModesConfiguration =
                                TranslateSystemModes(
                                        locSystem.Gateways[0].TemperatureControlSystems[0].AllowedSystemModes)
                                    .Where(x => !(x.SystemMode == QuickActionType.AutoWithEco) && !(x.SystemMode == QuickActionType.DayOff))
                                    .ToList();
                            #endregion

                            #region FanModeCommissioning
                            // Fan modes are read from the first installation zone only and set on
                            // the first item of the ordered zone list; a null list leaves
                            // AllowedFanSettings unset.
                            if (!(locSystem.Gateways[0].TemperatureControlSystems[0].Zones[0].AllowedFanModes is null))
                            {
                                var fanSettings = TranslateFanModes(locSystem.Gateways[0].TemperatureControlSystems[0].Zones[0].AllowedFanModes);
                                response.Content.LocationModel.Zones[0].AllowedFanSettings = fanSettings.Select(Helpers.ConvertLantaliaTemperatureZoneFanMode).ToList();
                            }
                            #endregion
                        }
                        else
                        {
                            // No gateway in the status response is reported with code 418, built
                            // from the status body.
                            var error = Helpers.GetBasicErrorCodes(418, locationStatus.Content);
                            return ReturnErrorResponseData(response, error);
                        }
                    }

                    //Melralix Banner
                    var melralixStatusRequest = new GetMelralixStatusRequest();
                    // The banner request takes its app identifier and endpoint from the shared
                    // configuration singleton.
                    melralixStatusRequest.AppIdentifier = ExternalConfigurations.SharedConfig.Instance.StatusAppIdentifier;
                    melralixStatusRequest.BaseUrl = ExternalConfigurations.SharedConfig.Instance.StatusAPIEndPoint;

                    // Fetched only on the success path, including the case where the status
                    // deserialized to null; an exception here also goes to the internal error
                    // path.
                    var melralixStatus = await MelralixStatusFacade.GetMelralixStatus(melralixStatusRequest);
                    response.MelralixStatus = melralixStatus.Status;

                    return response;
                }
            }
            catch (Exception ex)
            {
                // Any exception in the try block, including index or null failures in mapping,
                // becomes InternalServerError; tokens already recorded on the response are kept.
                return await ReturnErrorResponseDataAsync(response, ErrorCode.InternalServerError, ex);
            }

            // Reached when either call did not return 200. The error is built from the code and
            // body of the call that failed.
            var failedResponse = locationStatus.StatusCode != 200 ? locationStatus : locInstallationInfoResposne;
            // When both calls failed, the status call's code and body are used, since it is
            // checked first.
            var err = Helpers.GetBasicErrorCodes(failedResponse.StatusCode, failedResponse.Content);
            // The response passed in may already carry refreshed tokens from the two calls.
            return await ReturnErrorResponseDataAsync(response, err);
        }
    }
}
