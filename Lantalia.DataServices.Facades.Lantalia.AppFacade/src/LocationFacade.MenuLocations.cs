/*
 * Builds the app's location menu for one user. It makes three token-aware calls through
 * Reauthenticator: the user's installations including temperature control systems, a vendor-data
 * entry linking locations to security systems, and a vendor-data entry holding a saved default
 * location id. Each call that refreshes tokens copies the new pair into both the request and the
 * response, so the next call and the caller use it. Only the installation call's status decides
 * success. On success every location becomes a LocationItemModel, one is marked default and the
 * list is sorted by name. Other statuses are mapped to error codes.
 */
using Newtonsoft.Json;
using RestSharp.Shim;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Lantalia.DataServices.Facades.Interfaces;
using Lantalia.DataServices.Facades.Models.Enums;
using Lantalia.DataServices.Facades.Models.Models;
using Lantalia.DataServices.Facades.Models.RequestResponses.App;
using Lantalia.DataServices.Facades.Models.RequestResponses.Web;
using Lantalia.DataServices.Utilities;
using RenleTec.WebApi.Models.EMEA.Common.Enums;
using RenleTec.WebApi.Models.EMEA.Common.Responses;
using RenleTec.WebApi.Models.EMEA.Gateway.Responses;
using RenleTec.WebApi.Models.EMEA.Location.Requests;
using RenleTec.WebApi.Models.EMEA.Location.Responses;
using RenleTec.WebApi.Models.EMEA.TemperatureZone.Enums;
using RenleTec.WebApi.Models.EMEA.TemperatureZone.Response;
using RenleTec.WebApi.Models.EMEA.UserAccount.Responses;

namespace Lantalia.DataServices.Facades.Lantalia.AppFacade
{
    using Honeywell.DataServices.Common.Facades.Models;
    using Models.Enums;
    using Models.Models;

    public partial class LocationFacade : ReAutheticationFacade, ILocationFacade
    {
        #region Public Methods

        /// <summary>
        /// Get Locations from Data Services v2 - App
        /// </summary>
        /// <param name="request">Auth and user id</param>
        /// <returns>List of Locations</returns>
        public async Task<ResponseData<MenuLocationResponse>> MenuLocations(MenuLocationRequest request)
        {
            // Kept for the owner check in the loop, which compares each location owner's user id
            // with this value.
            var currentUser = request.UserId;
            var responseData = new ResponseData<MenuLocationResponse>();
            // Set from the first wrapper below. If that wrapper throws, the catch returns first,
            // so the status switch at the end never reads it as null.
            IRestResponse response = null;

            try
            {
                // The final true asks for temperature control systems to be included; the gateway,
                // mode and zone flags in the loop depend on them.
                var reAuthenticationWrapper = await Reauthenticator(accessToken => _locationInstallationInfoApi.GetInstallationInfoByUserIdAndIncludeTemperatureControlSystemsAsync(accessToken, request.UserId, true), request.RefreshToken, request.AccessToken);

                response = reAuthenticationWrapper.Response;

                if (reAuthenticationWrapper.Result == ReauthenticationResult.Reauthenticated)
                {
                    // Records the refreshed pair on the response so the caller can store it, then
                    // updates the request so later calls use the new access token.
                    responseData.ReauthenticatedResponseBuilder(reAuthenticationWrapper.AccessToken, reAuthenticationWrapper.RefreshToken);

                    request.AccessToken = reAuthenticationWrapper.AccessToken;
                    request.RefreshToken = reAuthenticationWrapper.RefreshToken;
                }

                // Runs with the tokens updated above, so a refresh done by the first call is not
                // repeated here. A refresh done by this call is copied back the same way.
                var volanteLinksResponse = await Reauthenticator(accessToken => _vendorDataApi.GetVendorDataByUserIdAndVendorPrefixAndKeyAsync(accessToken, request.UserId, "lantalia.emea.honeywell", "SecuritySystems"), request.RefreshToken, request.AccessToken);

                IRestResponse volanteResponse = volanteLinksResponse.Response;

                if (volanteLinksResponse.Result == ReauthenticationResult.Reauthenticated)
                {
                    responseData.ReauthenticatedResponseBuilder(volanteLinksResponse.AccessToken, volanteLinksResponse.RefreshToken);
                    request.AccessToken = volanteLinksResponse.AccessToken;
                    request.RefreshToken = volanteLinksResponse.RefreshToken;
                }

                // If this call fails or has no value, savedDefaultLocationId below stays empty and
                // the first installation is used as default.
                var savedDefaultLocationIdResponse = await Reauthenticator(accessToken => _vendorDataApi.GetVendorDataByUserIdAndVendorPrefixAndKeyAsync(accessToken, request.UserId, "lantalia.emea.honeywell", "PrincipleLocation"), request.RefreshToken, request.AccessToken);

                IRestResponse defaultLocationResponse = savedDefaultLocationIdResponse.Response;

                if (savedDefaultLocationIdResponse.Result == ReauthenticationResult.Reauthenticated)
                {
                    responseData.ReauthenticatedResponseBuilder(savedDefaultLocationIdResponse.AccessToken, savedDefaultLocationIdResponse.RefreshToken);
                    request.AccessToken = savedDefaultLocationIdResponse.AccessToken;
                    request.RefreshToken = savedDefaultLocationIdResponse.RefreshToken;
                }

                // Only the installation response is checked here; failed vendor-data calls just
                // leave the security and saved-default data out.
                if (response.StatusCode == (int)HttpStatusCode.OK)
                {
                    responseData.Status = ResponseStatus.Success;

                    var locationInstallationInfosResponse = _serialisationService.DeserializeObject<List<LocationInstallationInfoResponse>>(response.Content);

                    responseData.Content = new MenuLocationResponse();

                    // An empty installation list returns a NoLocationsExist error, with Content
                    // already set to an empty MenuLocationResponse.
                    if (locationInstallationInfosResponse.Count <= 0)
                    {
                        responseData.Status = ResponseStatus.Error;
                        responseData.ErrorResponse = new List<Honeywell.DataServices.Common.Facades.Models.ErrorResponse> { new Honeywell.DataServices.Common.Facades.Models.ErrorResponse { Code = ErrorCode.NoLocationsExist } };

                        return responseData;
                    }


                    var savedDefaultLocationId = String.Empty;
                    if (defaultLocationResponse.StatusCode == (int)HttpStatusCode.OK)
                    {
                        var vendorData = _serialisationService.DeserializeObject<VendorDataResponse>(defaultLocationResponse.Content);

                        if (vendorData != null)
                        {
                            savedDefaultLocationId = vendorData.Value;
                        }
                    }

                    // Default choice, traced: installations with ids "1" then "2" and saved id "2"
                    // give "2"; a saved id "9" that matches none falls back to "1", the first in
                    // service order, not the first by name.
                    var defaultLocation = locationInstallationInfosResponse[0].LocationInfo.LocationId;

                    if (!string.IsNullOrEmpty(savedDefaultLocationId))
                    {
                        var savedDefaultLocation = locationInstallationInfosResponse.FirstOrDefault(x =>
                            x.LocationInfo.LocationId == savedDefaultLocationId);

                        if (savedDefaultLocation != null)
                        {
                            defaultLocation = savedDefaultLocation.LocationInfo.LocationId;
                        }
                    }

                    var locations = new List<LocationItemModel>();

                    for (int i = 0; i < (locationInstallationInfosResponse).Count; i++)
                    {
                        var locationInstallationInfo = locationInstallationInfosResponse[i];

                        // With unique location ids, exactly one item ends up with IsDefault and
                        // Current set.
                        var isDefault = locationInstallationInfo.LocationInfo.LocationId == defaultLocation;
                        var isOwner = locationInstallationInfo.LocationInfo.LocationOwner.UserId == currentUser;

                        // Heating type and mode list come only from the first gateway and its
                        // first temperature control system. CustomMode and Resume are removed from
                        // the modes, and a location with no gateway or no system gets an empty
                        // list and NotPaired.
                        var item = new LocationItemModel
                        {
                            Name = locationInstallationInfo.LocationInfo.Name,
                            Id = locationInstallationInfo.LocationInfo.LocationId,
                            IsDefault = isDefault,
                            HasGateways = locationInstallationInfo.Gateways.Count > 0,
                            HasTempControlSystem = false,
                            HasZones = false,
                            City = locationInstallationInfo.LocationInfo.City,
                            Country = Helpers.ConvertLantaliaCountryEnumToCountryEnum(locationInstallationInfo.LocationInfo.Country).GetEnumDisplay(),
                            TimeOffset = GetTimeOffset(locationInstallationInfo.LocationInfo),
                            Type = (TypeOfBuilding)locationInstallationInfo.LocationInfo.LocationType,
                            IsOwner = isOwner,
                            HeatingSystemType = locationInstallationInfo.Gateways.Any() ? Helpers.GetSystemTypeFromGateway(locationInstallationInfo.Gateways[0]) : HeatingSystemType.NotPaired,
                            SystemModesConfiguration = locationInstallationInfo.Gateways.Any() ? locationInstallationInfo.Gateways[0].TemperatureControlSystems.Any() ?
                            TranslateSystemModes(locationInstallationInfo.Gateways[0].TemperatureControlSystems[0].AllowedSystemModes).Where(x => x.SystemMode != QuickActionType.CustomMode && x.SystemMode != QuickActionType.Resume).ToList() :
                            new List<SystemModeConfiguration>() : new List<SystemModeConfiguration>(),
                            SecuritySystemId = string.Empty,
                            HasSecuritySystem = false,
                        };

                        // Must run after the initializer because it reads the HeatingSystemType
                        // computed there.
                        item.LocationViewType = Helpers.GetLocationViewTypeFromHeatSystemType(item.HeatingSystemType);


                        // HasTempControlSystem and HasZones stay false unless the first gateway
                        // has at least one temperature control system; zones are counted only on
                        // the first of those.
                        if (item.HasGateways && locationInstallationInfo.Gateways[0].TemperatureControlSystems.Count > 0)
                        {
                            item.HasTempControlSystem = true;

                            if (item.HasTempControlSystem)
                            {
                                item.HasZones = locationInstallationInfo.Gateways[0].TemperatureControlSystems[0].Zones.Count > 0;
                            }
                        }




                        // The vendor entry is unpacked in two steps: its Value is itself a JSON
                        // string of location-to-security-system links. A location whose id appears
                        // there takes that entry's SecurityUsername as SecuritySystemId.
                        if (volanteResponse.StatusCode == (int)HttpStatusCode.OK && !string.IsNullOrEmpty(volanteResponse.Content))
                        {
                            var vendorData = JsonConvert.DeserializeObject<VendorDataResponse>(volanteResponse.Content);
                            var volante = vendorData != null && !string.IsNullOrEmpty(vendorData.Value) ? JsonConvert.DeserializeObject<LocationToSecuritySystemLinks>(vendorData.Value) : null;
                            var details = volante?.Locations.FirstOrDefault(x => x.LocationId == item.Id);
                            if (details != null)
                            {
                                item.SecuritySystemId = details.SecurityUsername;
                                item.HasSecuritySystem = true;
                            }

                        }

                        item.Current = isDefault;

                        if (isDefault)
                        {
                            // Holds the same object that goes into the list, so later changes to
                            // the item show in both.
                            responseData.Content.DefaultLocation = item;
                        }

                        locations.Add(item);
                    }

                    // Sorting happens after the default is chosen, so name order never affects
                    // which location is default.
                    locations.Sort((emp1, emp2) => emp1.Name.CompareTo(emp2.Name));

                    // Looks up the default item again by id in the sorted list.
                    var location = locations.FirstOrDefault(x => x.Id == defaultLocation);

                    var zones = false;
                    // Zones on the default item are enough to report a gateway; otherwise a
                    // gateway lookup by location id decides.
                    if (location.Zones != null)
                    {
                        zones = locations.FirstOrDefault(x => x.Id == defaultLocation).Zones.Any();
                    }

                    if (!zones)
                    {
                        // Uses request.AccessToken, which holds the latest refreshed token, but
                        // this call is not wrapped in Reauthenticator. Any exception, including
                        // from parsing an error body, is swallowed and leaves zones false.
                        try
                        {
                            var result = await _gatewayApi.GetGatewayByLocationIdAsync(request.AccessToken, defaultLocation);
                            var response1 = _serialisationService.DeserializeObject<List<GatewayResponse>>(result.Content);
                            // True when the location has at least one gateway, regardless of
                            // zones.
                            zones = response1.Any();
                        }
                        catch
                        { }
                    }

                    responseData.Content.Locations = locations;

                    responseData.Content.HasGateway = zones;

                    return responseData;
                }
            }
            catch (Exception exception)
            {
                // Any exception in the steps above, including a failed token refresh, returns
                // UNKNOWN with the exception passed on.
                return await ReturnErrorResponseDataAsync(responseData, ErrorCode.UNKNOWN, exception);
            }

            // Reached only when the installation call returned a non-OK status; the switch has
            // only a default branch.
            switch (response.StatusCode)
            {
                default:
                    ErrorCode errorCode;
                    try
                    {
                        // Maps the status code and body to an error code. If the mapping itself
                        // throws, UNKNOWN is used and the exception is kept in AggregateException.
                        errorCode = Helpers.GetBasicErrorCodes(response.StatusCode, response.Content);
                    }
                    catch (Exception exception)
                    {
                        errorCode = ErrorCode.UNKNOWN;
                        responseData.AggregateException = new AggregateException(exception);
                    }

                    return await ReturnErrorResponseDataAsync(responseData, errorCode);
            }
        }

        #endregion
    }
}
