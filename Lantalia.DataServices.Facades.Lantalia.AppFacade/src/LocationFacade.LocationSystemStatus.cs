/*
 * Builds the app's view of one location's heating system by merging two upstream responses: the
 * location's live status and its installation info. Both are fetched in turn through
 * Reauthenticator, which can retry with refreshed tokens. New tokens are written back onto the
 * request so each later call uses them, and are also recorded on the response. When both calls
 * return 200, the first gateway's first control system becomes a list of zone items, with DHW as
 * an extra item, plus a combined fault list. The items are then reordered from stored vendor data
 * and the quick-action state is filled in. Non-200 results become error data, and any exception
 * becomes a Failure carrying the stack trace.
 */
using Honeywell.DataServices.Common.Facades.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Lantalia.DataServices.Facades.Interfaces;
using Lantalia.DataServices.Facades.Models;
using Lantalia.DataServices.Facades.Models.Enums;
using Lantalia.DataServices.Facades.Models.RequestResponses.App;
using Lantalia.DataServices.Utilities;
using RenleTec.WebApi.Models.EMEA;
using RenleTec.WebApi.Models.EMEA.DomesticHotWater.Enums;
using RenleTec.WebApi.Models.EMEA.Location.Responses;
using RenleTec.WebApi.Models.EMEA.TemperatureZone.Enums;
using RenleTec.WebApi.Models.EMEA.UserAccount.Responses;
using DeviceType = Lantalia.DataServices.Facades.Models.Models.DeviceType;
using SystemModeConfiguration = Lantalia.DataServices.Facades.Models.Models.SystemModeConfiguration;
using System.Net;
using HttpStatusCode = System.Net.HttpStatusCode;
using Jallavik.Utilities;
using Newtonsoft.Json;

namespace Lantalia.DataServices.Facades.Lantalia.AppFacade
{
    public partial class LocationFacade : ReAutheticationFacade, ILocationFacade
    {
        /// <summary>
        /// Request location system details.
        /// </summary>
        /// <param name="request"></param>
        /// <param name="updateQuickActions"></param>
        /// <returns></returns>
        public async Task<ResponseData<LocationSystemResponse>> LocationSystemStatus(LocationSystemRequest request,
            bool updateQuickActions)
        {
            // The same response object goes back on every path. Tokens recorded on it after a
            // reauthentication are still on it when the error helpers or the catch block return
            // it.
            var response = new ResponseData<LocationSystemResponse>();

            try
            {
                // The lambda sends the accessToken it is given, so a retry uses the refreshed
                // token. Reauthenticator is handed the refresh and access tokens
                // separately.
                var result = await Reauthenticator(
                   async (accessToken) => await _locationStatusApi.GetStatusAsync(
                       accessToken,
                       request.LocationId,
                       true),
                    request.RefreshToken,
                    request.AccessToken);

                // Only the raw status code and content are used from here. They are deserialised
                // later, once both calls are known to be OK.
                var locationStatus = result.Response;

                // The refreshed tokens are copied onto the request so the next two calls start
                // with a valid token. Without this, the installation-info call would send the
                // expired token and have to reauthenticate again.
                if (result.Result == ReauthenticationResult.Reauthenticated)
                {
                    response.ReauthenticatedResponseBuilder(result.AccessToken, result.RefreshToken);
                    request.AccessToken = result.AccessToken;
                    request.RefreshToken = result.RefreshToken;
                }

                // The trailing true passed with the location id asks for the temperature control
                // systems to be included. The gateway, system and zone lists read below come from
                // this response.
                var systemResult = await Reauthenticator(
                    async (accessToken) => await _locationInstallationInfoApi.GetInstallationInfoByLocationIdAndIncludeTemperatureControlSystemsAsync(
                        accessToken,
                        request.LocationId,
                        true),
                    request.RefreshToken,
                    request.AccessToken);

                var locationSystem = systemResult.Response;

                // These tokens are the ones the vendor-data call will send, so they must reach the
                // request before that call.
                if (systemResult.Result == ReauthenticationResult.Reauthenticated)
                {
                    response.ReauthenticatedResponseBuilder(systemResult.AccessToken, systemResult.RefreshToken);
                    request.AccessToken = systemResult.AccessToken;
                    request.RefreshToken = systemResult.RefreshToken;
                }

                // If either call is not OK, the code falls through to the error below. That error
                // is built from the code and content of the call that failed.
                if (locationStatus.StatusCode == (int)HttpStatusCode.OK
                    && locationSystem.StatusCode == (int)HttpStatusCode.OK)
                {
                    // Status is set before any mapping. If a later step throws, the outer catch
                    // overwrites it with Failure.
                    response.Status = ResponseStatus.Successful;

                    // The two models are read side by side at the same positions, gateway 0 and
                    // control system 0. Zones are matched between them by ZoneId, not by index.
                    var locStatus = _serialisationService.DeserializeObject<LocationStatusResponse>(locationStatus.Content);
                    var locSystem = _serialisationService.DeserializeObject<LocationInstallationInfoResponse>(locationSystem.Content);

                    // If the status content deserialises to null, the method returns Successful
                    // with no Content set.
                    if (locStatus != null)
                    {

                        // Convert.ToBoolean on the count is true for any nonzero count. A null or
                        // empty gateway list falls to the 418 error branch.
                        if (locStatus.Gateways != null && Convert.ToBoolean(locStatus.Gateways.Count))
                        {
                            // Gathers faults from the gateway, the control system, each zone and
                            // DHW. Each fault is tagged with its device type and id.
                            var allActiveFaults = new List<Models.ActiveFault>();

                            // Each upstream fault type is converted by name into the local
                            // FaultType enum. If a parse or a null list throws in the first
                            // AddRange, the second is skipped and the exception is swallowed.
                            try
                            {
                                allActiveFaults.AddRange(
                                                        locStatus.Gateways[0].ActiveFaults.Select(y => new Models.ActiveFault()
                                                        {
                                                            FaultType = Enum<FaultType>.Parse(y.FaultType.ToString()),
                                                            Time = y.Since,
                                                            DeviceType = DeviceType.Gateway,
                                                            DeviceId = locStatus.Gateways[0].GatewayId
                                                        }));

                                allActiveFaults.AddRange(
                                                        locStatus.Gateways[0].TemperatureControlSystems[0].ActiveFaults.Select(y => new Models.ActiveFault()
                                                        {
                                                            FaultType = Enum<FaultType>.Parse(y.FaultType.ToString()),
                                                            Time = y.Since,
                                                            DeviceType = DeviceType.TCS,
                                                            DeviceId = locStatus.Gateways[0].TemperatureControlSystems[0].SystemId
                                                        }));
                            }
                            catch (Exception) { }

                            // The system type is read from the installation-info gateway, not from
                            // the status gateway.
                            var heatingSystemType = Helpers.GetSystemTypeFromGateway(locSystem.Gateways[0]);

                            bool isSingleZoneLocation = false;

                            // These four system types count as single-zone. That choice changes
                            // both the comm-alert rule and the per-zone alert flags below.
                            if (heatingSystemType == HeatingSystemType.SingleZone
                               || heatingSystemType == HeatingSystemType.DUALFUELZC
                               || heatingSystemType == HeatingSystemType.DUALFUELHR91
                               || heatingSystemType == HeatingSystemType.DUALFUELHR80)
                            {
                                isSingleZoneLocation = true;
                            }
                            else
                            {
                                isSingleZoneLocation = false;
                            }

                            bool hasGatewayOrSystemCommAlerts = false;

                            if (allActiveFaults != null)
                            {
                                // COMM_LOST and NO_SYSTEM_RF_SIGNAL always count, but
                                // WEAK_SYSTEM_RF_SIGNAL counts only on multi-zone systems. For
                                // example, a single-zone system whose only fault is a weak signal
                                // gets false. Only gateway and system faults are in the list at
                                // this point, so zone and DHW faults never affect this flag.
                                hasGatewayOrSystemCommAlerts = allActiveFaults.Any(r => r.FaultType == FaultType.COMM_LOST ||
                                (r.FaultType == FaultType.WEAK_SYSTEM_RF_SIGNAL && !isSingleZoneLocation) ||
                                r.FaultType == FaultType.NO_SYSTEM_RF_SIGNAL);
                            }

                            var locationId = locStatus.LocationId;
                            var systemId = locStatus.Gateways[0].TemperatureControlSystems[0].SystemId;

                            // The system mode becomes the quick action, and its TimeUntil becomes
                            // the next change time. IsQuickActionActive is set further down.
                            var systemStatus = new Models.Models.QuickActionModel
                            {
                                QuickAction = QuickActionsFacade.ConvertQuickActions(locStatus.Gateways[0].TemperatureControlSystems[0].SystemModeStatus.Mode),
                                QuickActionNextTime = locStatus.Gateways[0].TemperatureControlSystems[0].SystemModeStatus.TimeUntil
                            };

                            var zonesItems = new List<Models.Models.ZoneItemModel>();

                            var zones = locStatus.Gateways[0].TemperatureControlSystems[0].Zones;
                            if (zones != null)
                            {
                                // Each status zone is looked up in the installation info by
                                // ZoneId. If no zone matches, FirstOrDefault gives null and the
                                // property access throws into the outer catch. Heat limits come
                                // from HeatSetpointCapabilities when present, otherwise from
                                // SetpointCapabilities. Cool limits and the deadband always come
                                // from SetpointCapabilities.
                                zonesItems.AddRange(zones.Select(x =>
                                {
                                    // 128 is reported as the zone's temperature whenever
                                    // TemperatureStatus.IsAvailable is false.
                                    var defaultFacilityTemp = 128;

                                    // When HeatSetpointStatus is present, the heat target, mode
                                    // and until-time come from it and the cool target is null.
                                    // Otherwise all come from SetpointStatus. ScheduleOverride
                                    // counts as an active override only on the SetpointStatus
                                    // path. The until-time is formatted as 24-hour HH:mm, for
                                    // example 18:30, or empty when absent. The alert flags reflect
                                    // control-system faults, not the zone's own, and are set only
                                    // for single-zone systems. The fan setting is always taken
                                    // from status zone 0, for every zone.
                                    var zoneItemModel = new Models.Models.ZoneItemModel
                                    {
                                        Id = x.ZoneId,
                                        IsAlive = x.TemperatureStatus.IsAvailable,
                                        MaxHeatSetpoint = locSystem.Gateways[0].TemperatureControlSystems[0].Zones.FirstOrDefault(y => y.ZoneId == x.ZoneId).HeatSetpointCapabilities == null ? 
                                                        locSystem.Gateways[0].TemperatureControlSystems[0].Zones.FirstOrDefault(y => y.ZoneId == x.ZoneId).SetpointCapabilities.MaxHeatSetpoint 
                                                        : locSystem.Gateways[0].TemperatureControlSystems[0].Zones.FirstOrDefault(y => y.ZoneId == x.ZoneId).HeatSetpointCapabilities.MaxHeatSetpoint,
                                        MinHeatSetpoint = locSystem.Gateways[0].TemperatureControlSystems[0].Zones.FirstOrDefault(y => y.ZoneId == x.ZoneId).HeatSetpointCapabilities == null 
                                                        ? locSystem.Gateways[0].TemperatureControlSystems[0].Zones.FirstOrDefault(y => y.ZoneId == x.ZoneId).SetpointCapabilities.MinHeatSetpoint
                                                        : locSystem.Gateways[0].TemperatureControlSystems[0].Zones.FirstOrDefault(y => y.ZoneId == x.ZoneId).HeatSetpointCapabilities.MinHeatSetpoint,
                                        MaxCoolSetpoint = locSystem.Gateways[0].TemperatureControlSystems[0].Zones.FirstOrDefault(y => y.ZoneId == x.ZoneId).SetpointCapabilities.MaxCoolSetpoint,
                                        MinCoolSetpoint = locSystem.Gateways[0].TemperatureControlSystems[0].Zones.FirstOrDefault(y => y.ZoneId == x.ZoneId).SetpointCapabilities.MinCoolSetpoint,
                                        Name = x.Name,
                                        Temperature = x.TemperatureStatus.IsAvailable ? x.TemperatureStatus.Temperature : defaultFacilityTemp,
                                        TargetHeatTemperature = x.HeatSetpointStatus == null ? x.SetpointStatus.TargetHeatTemperature : (decimal?)x.HeatSetpointStatus.TargetTemperature,
                                        TargetCoolTemperature = x.HeatSetpointStatus == null ? x.SetpointStatus.TargetCoolTemperature : default(decimal?),
                                        ThermostatType = ThermostatModelType.Normal,
                                        OverrideActive = x.HeatSetpointStatus == null ? x.SetpointStatus.SetpointMode == TemperatureZoneSetpointMode.PermanentOverride || x.SetpointStatus.SetpointMode == TemperatureZoneSetpointMode.TemporaryOverrideUntilNextSchedule || x.SetpointStatus.SetpointMode == TemperatureZoneSetpointMode.ScheduleOverride
                                                        : x.HeatSetpointStatus.SetpointMode == TemperatureZoneSetpointMode.PermanentOverride || x.HeatSetpointStatus.SetpointMode == TemperatureZoneSetpointMode.TemporaryOverrideUntilNextSchedule,
                                        HoldTemperaturePermanently = x.HeatSetpointStatus == null ? x.SetpointStatus.SetpointMode == TemperatureZoneSetpointMode.PermanentOverride
                                                        : x.HeatSetpointStatus.SetpointMode == TemperatureZoneSetpointMode.PermanentOverride,
                                        SetPointStatus = Helpers.ConvertZoneSetPointModeToLantaliaSetPointMode(x.HeatSetpointStatus == null ? x.SetpointStatus.SetpointMode : x.HeatSetpointStatus.SetpointMode),
                                        NextHeatSetPointTime = x.HeatSetpointStatus == null ? x.SetpointStatus.Until : x.HeatSetpointStatus.Until,
                                        NextHeatSetPointTimeFormatted = x.HeatSetpointStatus?.Until != null ? x.HeatSetpointStatus.Until.Value.ToString("HH:mm")
                                                        : x.SetpointStatus?.Until != null ? x.SetpointStatus.Until.Value.ToString("HH:mm") : string.Empty,
                                        HasAlerts = isSingleZoneLocation ? locStatus.Gateways[0].TemperatureControlSystems[0].ActiveFaults.Any() : false,
                                        HasCommLostAlert = isSingleZoneLocation ? locStatus.Gateways[0].TemperatureControlSystems[0].ActiveFaults.Any(a => a.FaultType == RenleTec.WebApi.Models.EMEA.Common.Enums.FaultType.WEAK_SYSTEM_RF_SIGNAL) : false,
                                        CurrentFanSetting = GetCurrentFanModeFromZone(locStatus.Gateways[0].TemperatureControlSystems[0].Zones[0]),
                                        SetpointDeadband = locSystem.Gateways[0].TemperatureControlSystems[0].Zones.FirstOrDefault(y => y.ZoneId == x.ZoneId).SetpointCapabilities.SetpointDeadband
                                    };
                                    return zoneItemModel;
                                }));

                                // Zone faults carry the zone name. As above, a parse failure or
                                // null fault list throws, and the exception is swallowed, so zone
                                // faults may be missing from the list.
                                try
                                {
                                    allActiveFaults.AddRange(zones.SelectMany(x =>
                                                                x.ActiveFaults.Select(y => new Models.ActiveFault()
                                                                {
                                                                    FaultType = Enum<FaultType>.Parse(y.FaultType.ToString()),
                                                                    Time = y.Since,
                                                                    DeviceType = DeviceType.Zone,
                                                                    DeviceId = x.ZoneId,
                                                                    Name = x.Name
                                                                }).ToList()));
                                }
                                catch (Exception) {}
                            }

                            // The DHW status comes from the same first control system as the
                            // zones.
                            var Dhw = locStatus.Gateways[0].TemperatureControlSystems[0].DHW;

                            if (Dhw != null)
                            {
                                // The DHW item is appended after all zones, so it stays last
                                // unless the vendor-data ordering moves it. Its heat target is one
                                // of two fixed values, chosen by whether the state is ON. It gets
                                // no setpoint limits, and all its alert flags are false.
                                zonesItems.Add(
                                    new Models.Models.ZoneItemModel
                                    {
                                        Id = Dhw.DhwId,
                                        IsAlive = Dhw.TemperatureStatus.IsAvailable,
                                        Temperature = Dhw.TemperatureStatus.Temperature,
                                        TargetHeatTemperature = (decimal?)(Dhw.StateStatus.State == DomesticHotWaterState.ON ? -273.15 : -274.15),
                                        ThermostatType = ThermostatModelType.DomesticHotWater,
                                        OverrideActive = Dhw.StateStatus.Mode == DomesticHotWaterSetpointMode.TemporaryOverride || Dhw.StateStatus.Mode == DomesticHotWaterSetpointMode.ScheduleOverride,
                                        HoldTemperaturePermanently = Dhw.StateStatus.Mode == DomesticHotWaterSetpointMode.PermanentOverride,
                                        SetPointStatus = Helpers.ConvertLantaliaSetPointStatusToDhwSetPointMode(Dhw.StateStatus.Mode),
                                        NextHeatSetPointTime = Dhw.StateStatus.Until,
                                        NextHeatSetPointTimeFormatted = Dhw.StateStatus.Until == null ? string.Empty : Dhw.StateStatus.Until.Value.ToString("HH:mm"),
                                        DomesticHotWaterState = Helpers.ConvertDhwSetPointModeToThermostatMode(Dhw.StateStatus.State),
                                        HasAlerts = false,
                                        HasCommLostAlert = false,
                                        HasBatteryLowAlert = false,
                                        HasSensorFailureAlert = false
                                    });

                                // DHW faults use the fixed name "DHW" and the DhwId as device id.
                                // Exceptions here are swallowed as well.
                                try
                                {
                                    allActiveFaults.AddRange(Dhw.ActiveFaults.Select(
                                                        y => new Models.ActiveFault()
                                                        {
                                                            FaultType = Enum<FaultType>.Parse(y.FaultType.ToString()),
                                                            Time = y.Since,
                                                            DeviceType = DeviceType.DHW,
                                                            DeviceId = Dhw.DhwId,
                                                            Name = "DHW"
                                                        }));
                                }
                                catch (Exception) { }
                            }

                            // Reads the stored zone order for this user and location under a fixed
                            // vendor prefix. The request's tokens are not updated after this call,
                            // because no later call uses them.
                            var zoneOrderResult = await Reauthenticator(
                                async (accessToken) => await _vendorDataApi.GetVendorDataByUserIdAndVendorPrefixAndKeyAsync(
                                    accessToken,
                                    request.UserId,
                                    "lantalia.emea.honeywell",
                                    request.LocationId),
                                request.RefreshToken,
                                request.AccessToken);

                            if (zoneOrderResult.Result == ReauthenticationResult.Reauthenticated)
                            {
                                response.ReauthenticatedResponseBuilder(zoneOrderResult.AccessToken, zoneOrderResult.RefreshToken);
                            }

                            var indicesResponse = zoneOrderResult.Response;

                            // On any non-200 result the items keep their built order: zones in
                            // status order, then DHW.
                            if (indicesResponse.StatusCode == (int)System.Net.HttpStatusCode.OK)
                            {
                                // The stored value is a comma-separated list with duplicates
                                // dropped, so "3,1,3,2" becomes ["3","1","2"]. This content is
                                // parsed with JsonConvert directly rather than with
                                // _serialisationService.
                                var indices = JsonConvert.DeserializeObject<VendorDataResponse>(indicesResponse.Content).Value
                                    .Split(new char[] { ',' }).Distinct().ToList();
                                zonesItems = ZoneUtils.OrderListFromIndices(indices, zonesItems);
                            }

                            // UpdateQuickActionInformation is called only when there is at least
                            // one item. The DHW item counts toward that number.
                            systemStatus.IsQuickActionActive = false;

                            if (zonesItems.Count > 0)
                            {
                                ZoneUtils.UpdateQuickActionInformation(systemStatus, zonesItems.Count(), request.QuickAction);
                            }

                            // HeatingSystemType is computed again from the same gateway, so it
                            // equals heatingSystemType above.
                            response.Content = new LocationSystemResponse
                            {
                                LocationModel = new Models.Models.LocationItemModel
                                {
                                    Id = locationId,
                                    SupportsDaylightSaving = locSystem.LocationInfo.UseDaylightSaveSwitching,
                                    TimeOffset = GetTimeOffset(locSystem.LocationInfo),
                                    SystemDeviceId = systemId,
                                    Zones = zonesItems,
                                    QuickActionStatus = systemStatus,
                                    HasCommLostSystemOrGatewayAlert = hasGatewayOrSystemCommAlerts,
                                    HeatingSystemType = Helpers.GetSystemTypeFromGateway(locSystem.Gateways[0]),
                                    AllActiveFaults = allActiveFaults
                                }
                            };

                            response.Content.LocationModel.LocationViewType =
                                Helpers.GetLocationViewTypeFromHeatSystemType(response.Content.LocationModel.HeatingSystemType);

                            // Off and VacationHoldPeriod are removed from the allowed modes shown
                            // to the app.
                            response.Content.LocationModel.SystemModesConfiguration =
                                TranslateSystemModes(locSystem.Gateways[0].TemperatureControlSystems[0].AllowedSystemModes)
                                .Where(x => x.SystemMode != QuickActionType.Off && x.SystemMode != QuickActionType.VacationHoldPeriod).ToList();

                            // Fan modes come from installation-info zone 0. They are attached to
                            // whichever item is first in the list after ordering.
                            if (locSystem.Gateways[0].TemperatureControlSystems[0].Zones[0].AllowedFanModes != null)
                            {
                                var fanSettings = TranslateFanModes(locSystem.Gateways[0].TemperatureControlSystems[0].Zones[0].AllowedFanModes);
                                response.Content.LocationModel.Zones[0].AllowedFanSettings = fanSettings.Select(Helpers.ConvertLantaliaTemperatureZoneFanMode).ToList();
                            }
                        }
                        else
                        {
                            // A fixed 418 code, with the location-status content, is returned when
                            // the status has no gateways.
                            var error = Helpers.GetBasicErrorCodes(
                                418,
                                locationStatus.Content);
                         
                            return ReturnErrorResponseData<LocationSystemResponse>(response, error);
                        }
                    }

                    // Also reached when the status content deserialised to null, which returns
                    // Successful with no Content.
                    return response;
                }

                // If both calls failed, the location-status error wins. For example, status 200
                // with installation info 401 reports the 401 code and its content.
                var failedResponse = locationStatus.StatusCode != (int)HttpStatusCode.OK ? locationStatus : locationSystem;
                var basicError = Helpers.GetBasicErrorCodes(failedResponse.StatusCode, failedResponse.Content);
                return ReturnErrorResponseData<LocationSystemResponse>(response, basicError);
            }
            catch (Exception e)
            {
                // Missing gateways, systems or zones in either model, and unmatched zone ids, all
                // end here. ErrorDescription carries the stack trace, not the exception message.
                response.Status = ResponseStatus.Failure;
                response.ErrorResponse = new List<ErrorResponse>
                {
                    new ErrorResponse { Code = ErrorCode.EXCEPTION, ErrorDescription = e.StackTrace }
                };
                return response;
            }
        }
    }
}
