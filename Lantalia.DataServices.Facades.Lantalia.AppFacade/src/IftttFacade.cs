/*
 * Builds dropdown lists from one installation-info call per request. Each method asks for the
 * user's locations together with their temperature control systems, deserialises a 200 body into
 * location responses, and picks one matching system per location. HotwaterZonesDropdown offers one
 * hot water id per location, QuickActionLocationsDropdown offers one system id, and
 * SetZoneTemperatureDropdown groups that system's zones under the location name. The last two
 * match RoundModulation systems by how many system modes they allow: six or more for Zone, exactly
 * four for Hotwater. Any exception gives a single GeneralError, and other statuses go through
 * Helpers.GetBasicErrorCodes and ReturnErrorResponseData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RestSharp.Shim;
using Jallavik.Utilities;
using Lantalia.ApiWrapper;
using Lantalia.DataServices.Facades.Interfaces;
using Lantalia.DataServices.Facades.Models.Enums;
using Lantalia.DataServices.Facades.Models.RequestResponses.Shared;
using Lantalia.DataServices.Facades.Models.RequestResponses.Web;
using Honeywell.DataServices.Common.Facades;
using Honeywell.DataServices.Common.Facades.Models;
using RenleTec.WebApi.Models.EMEA.Gateway.Responses;
using RenleTec.WebApi.Models.EMEA.Location.Responses;
using GatewayModelType = RenleTec.WebApi.Models.EMEA.TemperatureControl.Enums.TemperatureControlSystemModelType;

namespace Lantalia.DataServices.Facades.Lantalia.AppFacade
{
    /// <summary>
    /// Keeps no state between calls besides the two services set in the constructor, which all
    /// three methods read.
    /// </summary>
    public class IftttFacade : FacadeBase, IIftttFacade
    {
        private readonly ILocationInstallationInfoApi _locationInstallationInfoApi;
        private readonly ISerialisationService _serialisationService;

        /// <summary>
        /// The services are stored without checks. A null API service only fails inside a method's
        /// try block, where it becomes a GeneralError response.
        /// </summary>
        public IftttFacade(ISerialisationService serialisationService, ILocationInstallationInfoApi locationInstallationInfoApi)
        {
            _serialisationService = serialisationService;
            _locationInstallationInfoApi = locationInstallationInfoApi;
        }

        public async Task<ResponseData<IftttDropdownResponse>> HotwaterZonesDropdown(HotwaterDropdownRequest request)
        {
            // Declared outside the try so that its status code can still be read after the try
            // block, for the error mapping at the end.
            IRestResponse result = null;

            var responseData = new ResponseData<IftttDropdownResponse>();

            try
            {
                // The true flag goes to the include-systems call; the filters below read
                // TemperatureControlSystems, DHW and Zones from its result.
                result = await _locationInstallationInfoApi.GetInstallationInfoByUserIdAndIncludeTemperatureControlSystemsAsync(request.AccessToken, request.UserId, true);

                // Only 200 counts as success. Any other status, such as 401, leaves the try block
                // without returning and falls through to the status mapping.
                if (result.StatusCode == 200)
                {
                    // A body that fails to deserialise throws here, and the catch below turns it
                    // into a GeneralError.
                    var locationInstallationInfoResponses = _serialisationService.DeserializeObject<List<LocationInstallationInfoResponse>>(result.Content);
                    var items = new List<IftttDropdownOption>();

                    // Locations with no hot water system are skipped, so the list may be empty,
                    // and an empty list is still returned with Success.
                    foreach (var location in locationInstallationInfoResponses)
                    {
                        if (location.Gateways.Any(x => x.TemperatureControlSystems.Any(y => y.DHW != null)))
                        {
                            // The id is taken from the first system, across all gateways, that
                            // has hot water, so it comes from a gateway that matched the check
                            // above.
                            var dhw = location.Gateways.SelectMany(x => x.TemperatureControlSystems).First(y => y.DHW != null).DHW;

                            // The location name is the label and the hot water id is the value, so
                            // each location gives at most one option.
                            items.Add(new IftttDropdownOption { label = location.LocationInfo.Name, value = dhw.DhwId });
                        }
                    }
                    responseData.Content = new IftttDropdownResponse { DropdownOptions = items };
                    responseData.Status = ResponseStatus.Success;
                    return responseData;
                }

            }
            catch
            {
                // The bare catch handles every exception in the same way, from the API call, the
                // deserialiser or a null collection. The exception itself is dropped and only a
                // GeneralError code is returned.
                responseData.Status = ResponseStatus.Error;
                responseData.ErrorResponse = new List<ErrorResponse>
                {
                    new ErrorResponse
                    {
                        Code = ErrorCode.GeneralError
                    }
                };

                return responseData;
            }

            // Reached only when the call returned without throwing and its status was not 200. The
            // status is translated into an error code and passed on with null as the third
            // argument.
            var errorCode = Helpers.GetBasicErrorCodes(result.StatusCode);
            return ReturnErrorResponseData(responseData, errorCode, null);
        }

        public async Task<ResponseData<IftttDropdownResponse>> QuickActionLocationsDropdown(QuickActionLocationsDropdownRequest request)
        {
            IRestResponse result = null;
            
            var responseData = new ResponseData<IftttDropdownResponse>();

            try
            {
                result = await _locationInstallationInfoApi.GetInstallationInfoByUserIdAndIncludeTemperatureControlSystemsAsync(request.AccessToken, request.UserId, true);

                if (result.StatusCode == 200)
                {
                    var locationInstallationInfoResponses = _serialisationService.DeserializeObject<List<LocationInstallationInfoResponse>>(result.Content);
                    var items = new List<IftttDropdownOption>();

                    foreach (var location in locationInstallationInfoResponses)
                    {
                        // The switch is evaluated for each location. A HeatingSystemType other
                        // than Zone or Hotwater adds nothing, so the result is an empty list
                        // marked Success.
                        switch (request.HeatingSystemType)
                        {
                            case HeatingSystemType.Zone:
                                // A RoundModulation system that allows 6 modes qualifies here, one
                                // with 4 qualifies only for Hotwater, and one with 5 matches
                                // neither case. A location whose only system allows 5 modes
                                // therefore appears in neither list.
                                if (location.Gateways.Any(x => x.TemperatureControlSystems.Any(y => y.ModelType == GatewayModelType.RoundModulation && y.AllowedSystemModes.Count >= 6)))
                                {
                                    // The value is the id of the first system that matched.
                                    items.Add(new IftttDropdownOption { label = location.LocationInfo.Name, value = location.Gateways.SelectMany(x => x.TemperatureControlSystems).First(y => y.ModelType == GatewayModelType.RoundModulation && y.AllowedSystemModes.Count >= 6).SystemId });
                                }
                                break;
                            case HeatingSystemType.Hotwater:
                                // Only an exact count of four matches here, so a six-mode system
                                // is not listed under Hotwater.
                                if (location.Gateways.Any(x => x.TemperatureControlSystems.Any(y => y.ModelType == GatewayModelType.RoundModulation && y.AllowedSystemModes.Count == 4)))
                                {
                                    // As in the Zone case, the value is the SystemId of the first
                                    // qualifying system, taken in gateway order and then system
                                    // order.
                                    items.Add(new IftttDropdownOption { label = location.LocationInfo.Name, value = location.Gateways.SelectMany(x => x.TemperatureControlSystems).First(y => y.ModelType == GatewayModelType.RoundModulation && y.AllowedSystemModes.Count == 4).SystemId });
                                }
                                break;
                        }
                    }
                    responseData.Content = new IftttDropdownResponse { DropdownOptions = items };
                    responseData.Status = ResponseStatus.Success;
                    return responseData;
                }

            }
            catch
            {
                // This handler is the same catch-all as in HotwaterZonesDropdown.
                responseData.Status = ResponseStatus.Error;
                responseData.ErrorResponse = new List<ErrorResponse>
                {
                    new ErrorResponse
                    {
                        Code = ErrorCode.GeneralError
                    }
                };

                return responseData;
            }

            // A non-200 status is mapped in the same way as in HotwaterZonesDropdown.
            var errorCode = Helpers.GetBasicErrorCodes(result.StatusCode);
            return ReturnErrorResponseData(responseData, errorCode, null);
        }

        /// <summary>
        /// Returns one category per location, labelled with the location name, whose values are the
        /// zones of the selected system. It uses the same Zone and Hotwater mode-count rules as
        /// QuickActionLocationsDropdown.
        /// </summary>
        public async Task<ResponseData<IftttDropdownCategoriesResponse>> SetZoneTemperatureDropdown(SetZoneTemperatureDropdownRequest request)
        {
            IRestResponse result = null;
            
            var responseData = new ResponseData<IftttDropdownCategoriesResponse>();

            try
            {
                result = await _locationInstallationInfoApi.GetInstallationInfoByUserIdAndIncludeTemperatureControlSystemsAsync(request.AccessToken, request.UserId, true);

                if (result.StatusCode == 200)
                {
                    var locationInstallationInfoResponses = _serialisationService.DeserializeObject<List<LocationInstallationInfoResponse>>(result.Content);
                    var items = new List<IftttDropdownCategory>();

                    foreach (var location in locationInstallationInfoResponses)
                    {
                        switch (request.HeatingSystemType)
                        {
                            case HeatingSystemType.Zone:
                                if (location.Gateways.Any(x => x.TemperatureControlSystems.Any(y => y.ModelType == GatewayModelType.RoundModulation && y.AllowedSystemModes.Count >= 6)))
                                {
                                    // The zones listed come from the first control system that
                                    // passed the check above.
                                    var zones = location.Gateways.SelectMany(x => x.TemperatureControlSystems).First(y => y.ModelType == GatewayModelType.RoundModulation && y.AllowedSystemModes.Count >= 6).Zones.ToList();
                                    // Only the first qualifying system's zones are looked at. If
                                    // that system has no zones, the location is left out, even if
                                    // a later qualifying system has zones.
                                    if (zones.Any())
                                    {
                                        // values is a deferred Select over the zones list made
                                        // just above, so the options are built only when the
                                        // category is enumerated, for example during
                                        // serialisation.
                                        items.Add(new IftttDropdownCategory
                                        {
                                            label = location.LocationInfo.Name,
                                            values = zones.Select(x => new IftttDropdownOption
                                            {
                                                label = x.Name,
                                                value = x.ZoneId
                                            })
                                        });
                                    }
                                }
                                break;
                            case HeatingSystemType.Hotwater:
                                if (location.Gateways.Any(x => x.TemperatureControlSystems.Any(y => y.ModelType == GatewayModelType.RoundModulation && y.AllowedSystemModes.Count == 4)))
                                {
                                    // The Hotwater branch takes the first system with exactly four
                                    // allowed modes and reads its zones, and it drops empty zone
                                    // lists in the same way.
                                    var zones = location.Gateways.SelectMany(x => x.TemperatureControlSystems).First(y => y.ModelType == GatewayModelType.RoundModulation && y.AllowedSystemModes.Count == 4).Zones.ToList();
                                    if (zones.Any())
                                    {
                                        items.Add(new IftttDropdownCategory
                                        {
                                            label = location.LocationInfo.Name,
                                            values = zones.Select(x => new IftttDropdownOption
                                            {
                                                label = x.Name,
                                                value = x.ZoneId
                                            })
                                        });
                                    }
                                }
                                break;
                        }
                    }
                    // Categories keep the order of the locations in the deserialised response.
                    responseData.Content = new IftttDropdownCategoriesResponse { DropdownOptions = items };
                    responseData.Status = ResponseStatus.Success;
                    return responseData;
                }

            }
            catch
            {
                // Any exception, including a null Zones collection on the chosen system, ends here
                // as a GeneralError.
                responseData.Status = ResponseStatus.Error;
                responseData.ErrorResponse = new List<ErrorResponse>
                {
                    new ErrorResponse
                    {
                        Code = ErrorCode.GeneralError
                    }
                };

                return responseData;
            }

            // Status codes other than 200 are handled here, as in the other two methods.
            var errorCode = Helpers.GetBasicErrorCodes(result.StatusCode);
            return ReturnErrorResponseData(responseData, errorCode, null);
        }
    }
}
