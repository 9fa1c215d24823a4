/*
 * Reads and updates per-location settings for a user: notification settings and emails, location
 * details with gateway MACs and time zones, the zone list and its saved order, zone names and
 * camera order. Each method wraps one remote call in the inherited Reauthenticator, attaches any
 * renewed tokens to its result, and accepts only one expected HTTP status before mapping the body
 * into an app response. Any other status leaves the try block and is turned into an error code by
 * Helpers.GetBasicErrorCodes, while exceptions become InnerExceptionError. Zone and camera order
 * live as vendor data under one fixed prefix, written by the update methods and read back by
 * GetZoneListData.
 */
using Honeywell.DataServices.Common.Facades.Models;
using Jallavik.Localisation;
using Jallavik.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RenleTec.WebApi.Models.EMEA.Common.Enums;
using Lantalia.ApiWrapper;
using Lantalia.DataServices.Facades.Interfaces;
using Lantalia.DataServices.Facades.Models.Enums;
using Lantalia.DataServices.Facades.Models.RequestResponses.App;
using RenleTec.WebApi.Models.EMEA.Location.Requests;
using RenleTec.WebApi.Models.EMEA.UserAccount.Requests;
using RenleTec.WebApi.Models.EMEA.UserAccount.Responses;
using Lantalia.DataServices.Facades.Models.Models;
using RenleTec.WebApi.Models.EMEA.Location.Responses;
using RenleTec.WebApi.Models.EMEA.Gateway.Responses;
using RenleTec.WebApi.Models.EMEA.TemperatureZone.Response;

using Lantalia.DataServices.Utilities;

using RenleTec.WebApi.Models.EMEA.TemperatureZone.Requests;

using Honeywell.DataServices.Common.Facades;

using Melralix.Status.Facade.Interfaces;
using Lantalia.DataServices.Facades.Models;

using RestSharp.Shim;

using System.ComponentModel;

using RenleTec.WebApi.Models.EMEA.DomesticHotWater.Responses;

namespace Lantalia.DataServices.Facades.Lantalia.AppFacade
{
    /// <summary>
    /// Reauthenticator and the ReturnErrorResponseData helpers come from ReAutheticationFacade,
    /// which receives the authorisation and status facades. Every public method has the same shape:
    /// a response slot that starts null, a try block that fills it from a remote call, and an error
    /// tail after the catch that maps the status code of that response.
    /// </summary>
    public class SettingsFacade : ReAutheticationFacade, ISettingsFacade
    {
        /// <summary>
        /// Turns raw response bodies into typed models; GetZoneListData parses with Newtonsoft.Json
        /// directly instead.
        /// </summary>
        private readonly ISerialisationService _serialisationService;
        private readonly ILocationApi _locationApi;
        private readonly IGatewayApi _gatewayApi;
        private readonly ITimeZonesApi _timeZonesApi;
        private readonly ILanguageService _languageService;
        /// <summary>
        /// Two fields share the ILocationNotificationSettingsApi type but are kept apart:
        /// GetNotificationEmails reads through this one, while the settings read and the four
        /// setting writes use _locationNotificationSettingsApi.
        /// </summary>
        private readonly ILocationNotificationSettingsApi _locationNotificationEmailApi;
        private readonly ILocationNotificationSettingsApi _locationNotificationSettingsApi;
        private readonly IVendorDataApi _vendorDataApi;
        private readonly ITemperatureControlSystemStatusApi _temperatureControlSystemStatusApi;
        private readonly ITemperatureZoneNameApi _temperatureZoneNameApi;
        private readonly ILocationStatusApi _locationStatusApi;

        /// <summary>
        /// Stores each injected dependency as given; the authorisation and status facades go only
        /// to the base constructor.
        /// </summary>
        public SettingsFacade(ISerialisationService serialisationService,
                              ILocationApi locationApi,
                              IGatewayApi gatewayApi,
                              ITimeZonesApi timeZonesApi,
                              ILocationNotificationSettingsApi locationNotificationEmailApi,
                              ITemperatureControlSystemStatusApi temperatureControlSystemStatusApi,
                              IVendorDataApi vendorDataApi,
                              ITemperatureZoneNameApi temperatureZoneNameApi,
                              ILocationNotificationSettingsApi locationNotificationSettingsApi,
                              ILocationStatusApi locationStatusApi,
                              ILanguageService languageService,
                              IAuthorisationFacade authorisationFacade,
                              IMelralixStatusFacade melralixStatusFacade)
            : base(authorisationFacade, melralixStatusFacade)
        {
            _locationNotificationSettingsApi = locationNotificationSettingsApi;
            _locationStatusApi = locationStatusApi;
            _serialisationService = serialisationService;
            _locationApi = locationApi;
            _gatewayApi = gatewayApi;
            _timeZonesApi = timeZonesApi;
            _locationNotificationEmailApi = locationNotificationEmailApi;
            _languageService = languageService;
            _temperatureControlSystemStatusApi = temperatureControlSystemStatusApi;
            _vendorDataApi = vendorDataApi;
            _temperatureZoneNameApi = temperatureZoneNameApi;
        }

        /// <summary>
        /// Reads the four notification settings of one location for one user and flattens them into
        /// SystemNotificationResponse. Success needs a 200 response and a non-null body; every
        /// other outcome reaches the error tail or the catch.
        /// </summary>
        public async Task<ResponseData<SystemNotificationResponse>> GetSystemNotificationSettings(SystemNotificationRequest request)
        {
            var responseData = new ResponseData<SystemNotificationResponse>();
            // Starts null so the error tail can read whichever response the try block stored; if
            // Reauthenticator throws, the catch returns before the tail would read it.
            var response = (IRestResponse)null;

            try
            {
                // The call is handed over as a delegate taking an access token, so Reauthenticator
                // can issue it with whichever token it ends up holding; the wrapper returns the
                // HTTP response, the outcome and the token pair.
                var reauthenticationWrapper = await Reauthenticator(
                    (accessToken) => _locationNotificationSettingsApi.GetNotificationSettingsAsync(accessToken, request.LocationId, request.UserId),
                    request.RefreshToken,
                    request.AccessToken);

                response = reauthenticationWrapper.Response;
                // Only on Reauthenticated are the renewed tokens attached to the result, so the
                // caller can replace its stored pair; otherwise the result carries no tokens from
                // here.
                if (reauthenticationWrapper.Result == ReauthenticationResult.Reauthenticated)
                {
                    responseData.ReauthenticatedResponseBuilder(reauthenticationWrapper.AccessToken, reauthenticationWrapper.RefreshToken);
                }

                // Only 200 counts as a successful read; any other code skips to GetBasicErrorCodes
                // after the try block.
                if (response.StatusCode == (int)Jallavik.Utilities.HttpStatusCode.OK)
                {
                    var deserializedResponse = _serialisationService.DeserializeObject<LocationNotificationSettingResponse>(response.Content);

                    responseData.Status = ResponseStatus.Success;

                    // A null body leaves the try block without returning, so the 200 status itself
                    // is handed to GetBasicErrorCodes below.
                    if (deserializedResponse != null)
                    {

                        // A delay is reported only for an enabled setting: GatewayLost with
                        // Enabled false and DelayMinutes 30 gives
                        // IsGatewayCommunicationLostEnabled false and
                        // GatewayCommunicationLostMinutes 0, while Enabled true keeps 30.
                        responseData.Content = new SystemNotificationResponse()
                        {
                            IsGatewayCommunicationLostEnabled = deserializedResponse.GatewayLost.Enabled,
                            IsCommTaskFailureEnabled = deserializedResponse.CommTaskFailures.Enabled,
                            IsEvoHomeCommunicationLostEnabled = deserializedResponse.SystemLost.Enabled,
                            IsThermostatAlertEnabled = deserializedResponse.ThermostatAlerts.Enabled,

                            GatewayCommunicationLostMinutes = deserializedResponse.GatewayLost.Enabled ? deserializedResponse.GatewayLost.DelayMinutes : 0,
                            CommTaskFailureMinutes = deserializedResponse.CommTaskFailures.Enabled ? deserializedResponse.CommTaskFailures.DelayMinutes : 0,
                            EvoHomeCommunicationLostMinutes = deserializedResponse.SystemLost.Enabled ? deserializedResponse.SystemLost.DelayMinutes : 0,
                            ThermostatAlertMinutes = deserializedResponse.ThermostatAlerts.Enabled ? deserializedResponse.ThermostatAlerts.DelayMinutes : 0
                        };
                        return responseData;
                    }
                }
            }
            catch (Exception e)
            {
                // An exception from the call, the deserialisation or the mapping is returned as
                // InnerExceptionError, with the exception passed to the async helper.
                return await ReturnErrorResponseDataAsync(responseData, ErrorCode.InnerExceptionError, e);
            }

            // Reached for a non-200 status or a null body; the status code and content together
            // decide the error code.
            var errorCode = Helpers.GetBasicErrorCodes(response.StatusCode, response.Content);

            return await ReturnErrorResponseDataAsync(responseData, errorCode, null);
        }

        /// <summary>
        /// Writes exactly one of the four notification settings, chosen by notificationsType; its
        /// enabled flag and minutes are read from request.Settings and the other three pairs are
        /// ignored. Success requires 204 No Content.
        /// </summary>
        public async Task<ResponseBase> UpdateSystemNotificationSettings(SystemNotificationRequest request, SettingsNotificationsRequestType notificationsType)
        {
            var response = (IRestResponse)null;
            var responseData = new ResponseBase();

            try
            {
                // Each case builds its own typed request, calls the matching Put method through
                // Reauthenticator, stores the response for the shared status check after the
                // switch, and attaches renewed tokens to the result.
                switch (notificationsType)
                {
                    case SettingsNotificationsRequestType.GatewayLost:
                        // Values are copied as they arrive, so a disabled setting still sends its
                        // minutes, whereas the read path reports 0 minutes for a disabled setting.
                        var gatewayLostSettingRequest = new LocationNotificationGatewayLostSettingRequest()
                        {
                            Enabled = request.Settings.IsGatewayCommunicationLostEnabled,
                            DelayMinutes = request.Settings.GatewayCommunicationLostMinutes
                        };

                        var reAuthenticationWrapperGateway = await Reauthenticator(
                            (accessToken) => _locationNotificationSettingsApi.PutGatewayLostAsync(accessToken, request.LocationId, request.UserId, gatewayLostSettingRequest),
                            request.RefreshToken,
                            request.AccessToken);
                        
                        // Kept outside the switch so the single status check below serves all four
                        // cases.
                        response = reAuthenticationWrapperGateway.Response;

                        if (reAuthenticationWrapperGateway.Result == ReauthenticationResult.Reauthenticated)
                        {
                            responseData.ReauthenticatedResponseBuilder(reAuthenticationWrapperGateway.AccessToken, reAuthenticationWrapperGateway.RefreshToken);
                        }

                        break;
                    case SettingsNotificationsRequestType.SystemLost:
                        // The SystemLost case takes the EvoHome fields of request.Settings, the
                        // same fields the read path fills from SystemLost.
                        var evoHomeCommLossSettingRequest = new LocationNotificationSystemLostSettingRequest()
                        {
                            Enabled = request.Settings.IsEvoHomeCommunicationLostEnabled,
                            DelayMinutes = request.Settings.EvoHomeCommunicationLostMinutes
                        };

                        var reAuthenticationWrapperSystemLost = await Reauthenticator(
                            (accessToken) => _locationNotificationSettingsApi.PutSystemLostAsync(accessToken, request.LocationId, request.UserId, evoHomeCommLossSettingRequest),
                            request.RefreshToken,
                            request.AccessToken);

                        response = reAuthenticationWrapperSystemLost.Response;

                        if (reAuthenticationWrapperSystemLost.Result == ReauthenticationResult.Reauthenticated)
                        {
                            responseData.ReauthenticatedResponseBuilder(reAuthenticationWrapperSystemLost.AccessToken, reAuthenticationWrapperSystemLost.RefreshToken);
                        }
                        break;
                    case SettingsNotificationsRequestType.ThermostatAlerts:
                        var thermostatAlertSettingRequest = new LocationNotificationThermostatAlertsSettingRequest()
                        {
                            Enabled = request.Settings.IsThermostatAlertEnabled,
                            DelayMinutes = request.Settings.ThermostatAlertMinutes
                        };

                        var reAuthenticationWrapperThermostatAlerts = await Reauthenticator(
                            (accessToken) => _locationNotificationSettingsApi.PutThermostatAlertsAsync(accessToken, request.LocationId, request.UserId, thermostatAlertSettingRequest),
                            request.RefreshToken,
                            request.AccessToken);
                        response = reAuthenticationWrapperThermostatAlerts.Response;

                        if (reAuthenticationWrapperThermostatAlerts.Result == ReauthenticationResult.Reauthenticated)
                        {
                            responseData.ReauthenticatedResponseBuilder(reAuthenticationWrapperThermostatAlerts.AccessToken, reAuthenticationWrapperThermostatAlerts.RefreshToken);
                        }
                        break;
                    case SettingsNotificationsRequestType.CommTaskFailures:
                        var commTaskSettingRequest = new LocationNotificationCommTaskSettingRequest()
                        {
                            Enabled = request.Settings.IsCommTaskFailureEnabled,
                            DelayMinutes = request.Settings.CommTaskFailureMinutes
                        };

                        var reAuthenticationWrapperCommTask = await Reauthenticator(
                            (accessToken) => _locationNotificationSettingsApi.PutCommTaskFailureAsync(accessToken, request.LocationId, request.UserId, commTaskSettingRequest),
                            request.RefreshToken,
                            request.AccessToken);

                        response = reAuthenticationWrapperCommTask.Response;

                        if (reAuthenticationWrapperCommTask.Result == ReauthenticationResult.Reauthenticated)
                        {
                            responseData.ReauthenticatedResponseBuilder(reAuthenticationWrapperCommTask.AccessToken, reAuthenticationWrapperCommTask.RefreshToken);
                        }

                        break;
                    default:
                        // An unlisted enum value throws before any request is sent, and the catch
                        // below turns it into an InnerExceptionError result.
                        throw new ArgumentOutOfRangeException(nameof(notificationsType));
                }

                // Notification writes succeed only with 204; a 200 or any other status goes to
                // GetBasicErrorCodes.
                if (response.StatusCode == (int)Jallavik.Utilities.HttpStatusCode.NoContent)
                {
                    responseData.Status = ResponseStatus.Success;
                    return responseData;
                }
                
            }
            catch (Exception e)
            {
                return await ReturnErrorResponseDataAsync(responseData, ErrorCode.InnerExceptionError, e);
            }

            var errorCode = Helpers.GetBasicErrorCodes(response.StatusCode, response.Content);

            return await ReturnErrorResponseDataAsync(responseData, errorCode, null);
        }

        /// <summary>
        /// Builds a location summary from three calls: the location through Reauthenticator, then
        /// the gateways and the time-zone list with the access token directly. Only the location
        /// call decides success; if either of the other two fails, its fields are simply left
        /// empty.
        /// </summary>
        public async Task<ResponseData<LocationInfoResponse>> GetLocationInformation(LocationInfoRequest request)
        {
            var responseData = new ResponseData<LocationInfoResponse>();
            var response = (IRestResponse)null;

            try
            {
                var reAuthenticationWrapperLocation = await Reauthenticator(
                    (accessToken) => _locationApi.GetLocationByLocationIdAsync(accessToken, request.LocationId),
                    request.RefreshToken,
                    request.AccessToken);

                response = reAuthenticationWrapperLocation.Response;

                if (reAuthenticationWrapperLocation.Result == ReauthenticationResult.Reauthenticated)
                {
                    responseData.ReauthenticatedResponseBuilder(reAuthenticationWrapperLocation.AccessToken, reAuthenticationWrapperLocation.RefreshToken);

                    // The renewed tokens are written back into request because the gateway and
                    // time-zone calls below bypass Reauthenticator and need the fresh access
                    // token.
                    request.AccessToken = reAuthenticationWrapperLocation.AccessToken;
                    request.RefreshToken = reAuthenticationWrapperLocation.RefreshToken;
                }

                // The gateway and time-zone calls are made only after the location call has
                // returned 200.
                if (response.StatusCode == (int)Jallavik.Utilities.HttpStatusCode.OK)
                {
                    // Both tasks are started without awaiting so the two requests run at the same
                    // time; Task.WhenAll waits for both, so reading .Result afterwards does not
                    // block.
                    var gatewayResponse = _gatewayApi.GetGatewayByLocationIdAsync(request.AccessToken, request.LocationId);

                    // The language code chosen by the language service sets the language of the
                    // returned time-zone list.
                    var languageCode = _languageService.GetValidLanguageCodeExtended();
                    var timeZoneResponse = _timeZonesApi.GetTimezonesAsync(request.AccessToken, languageCode);

                    // Stays empty when the gateway call is not 200 or returns no gateways.
                    var gatewayMac = string.Empty;

                    await Task.WhenAll(gatewayResponse, timeZoneResponse);

                    var deserializedLocationResponse = _serialisationService.DeserializeObject<LocationResponse>(response.Content);

                    // A null location body falls through to the error tail with the 200 status
                    // code.
                    if (deserializedLocationResponse != null)
                    {
                        responseData.Status = ResponseStatus.Success;

                        if (gatewayResponse.Result.StatusCode == (int)Jallavik.Utilities.HttpStatusCode.OK)
                        {
                            var gatewayList = _serialisationService.DeserializeObject<List<GatewayResponse>>(gatewayResponse.Result.Content);

                            // Aggregate joins the MACs with a comma and a space: ["AA", "BB"]
                            // gives "AA, BB", and one gateway gives its MAC unchanged; the Count
                            // check keeps Aggregate away from an empty sequence, which would
                            // throw.
                            if (gatewayList.Count > 0)
                            {
                                var gatewayMacList = gatewayList.Select(x => x.Mac);

                                gatewayMac = gatewayMacList.Aggregate((a, x) => a + ", " + x);
                            }
                        }

                        // The fully qualified global name selects the facade model Country enum
                        // over any like-named type from the imported API namespaces.
                        global::Lantalia.DataServices.Facades.Models.Enums.Country country;

                        country = Helpers.ConvertLantaliaCountryEnumToCountryEnum(deserializedLocationResponse.Country);
                        
                        // Stays null when the time-zone call fails, so TimeZoneItems is null while
                        // the request still succeeds.
                        List<TimeZoneItemModel> deserialzedTimeZoneResponse = null;
                        if (timeZoneResponse.Result.StatusCode == (int)Jallavik.Utilities.HttpStatusCode.OK)
                        {
                            deserialzedTimeZoneResponse = _serialisationService.DeserializeObject<List<TimeZoneItemModel>>(timeZoneResponse.Result.Content);
                        }

                        // The location's current time zone is rebuilt as a TimeZoneItemModel, with
                        // its id turned into a string, so it has the same shape as the entries of
                        // the full list.
                        var timeZoneItem = new TimeZoneItemModel
                        {
                            DisplayName = deserializedLocationResponse.TimeZone.DisplayName,
                            TimeZoneId = deserializedLocationResponse.TimeZone.TimeZoneId.ToString(),
                            CurrentOffsetMinutes = deserializedLocationResponse.TimeZone.CurrentOffsetMinutes,
                            OffsetMinutes = deserializedLocationResponse.TimeZone.OffsetMinutes,
                            SupportsDaylightSavingTime = deserializedLocationResponse.TimeZone.SupportsDaylightSaving
                        };

                        // LocationType is converted by a plain numeric cast into TypeOfBuilding,
                        // so the number is kept even if it matches no named member.
                        responseData.Content = new LocationInfoResponse
                        {
                            LocationName = deserializedLocationResponse.Name,
                            StreetAddress = deserializedLocationResponse.StreetAddress,
                            City = deserializedLocationResponse.City,
                            Country = country,
                            PostCode = deserializedLocationResponse.Postcode,
                            GatewayMac = gatewayMac,
                            LocationType = (TypeOfBuilding)deserializedLocationResponse.LocationType,
                            CurrentTimeZoneItem = timeZoneItem,
                            TimeZoneItems = deserialzedTimeZoneResponse,
                            UseDaylightSaveSwitching = deserializedLocationResponse.UseDaylightSaveSwitching
                        };

                        return responseData;
                    }
                }
            }
            catch (Exception e)
            {
                return await ReturnErrorResponseDataAsync(responseData, ErrorCode.InnerExceptionError, e);
            }

            var errorCode = Helpers.GetBasicErrorCodes(response.StatusCode, response.Content);

            return await ReturnErrorResponseDataAsync(responseData, errorCode, null);
        }

        /// <summary>
        /// Returns the notification email addresses of a location for a user, read through the
        /// separate email settings API. On 200, every address is copied into a new list; if the
        /// body or its Emails list is null, this step throws and the catch returns
        /// InnerExceptionError.
        /// </summary>
        public async Task<ResponseData<NotificationInfoResponse>> GetNotificationEmails(SettingsBaseRequest request)
        {
            var responseData = new ResponseData<NotificationInfoResponse>();
            var response = (IRestResponse)null;

            try
            {
                var reAuthenticationWrapperEmail = await Reauthenticator(
                    (accessToken) => _locationNotificationEmailApi.GetNotificationSettingsAsync(accessToken, request.LocationId, request.UserId),
                    request.RefreshToken,
                    request.AccessToken);

                response = reAuthenticationWrapperEmail.Response;

                if (reAuthenticationWrapperEmail.Result == ReauthenticationResult.Reauthenticated)
                {
                    responseData.ReauthenticatedResponseBuilder(reAuthenticationWrapperEmail.AccessToken, reAuthenticationWrapperEmail.RefreshToken);
                }

                if (response.StatusCode == (int)Jallavik.Utilities.HttpStatusCode.OK)
                {
                    var deserializedResponse = _serialisationService.DeserializeObject<LocationNotificationEmailResponse>(response.Content);

                    responseData.Status = ResponseStatus.Success;

                    responseData.Content = new NotificationInfoResponse();

                    // A fresh List<string> filled with AddRange gives the response its own list
                    // rather than the deserialised model's collection.
                    var emails = new List<string>();
                    emails.AddRange(deserializedResponse.Emails);

                    responseData.Content.Emails = emails;
                    return responseData;
                }
            }
            catch (Exception e)
            {
                return await ReturnErrorResponseDataAsync(responseData, ErrorCode.InnerExceptionError, e);
            }

            // Reached only for a non-200 status.
            var errorCode = Helpers.GetBasicErrorCodes(response.StatusCode, response.Content);

            return await ReturnErrorResponseDataAsync(responseData, errorCode, null);
        }

        /// <summary>
        /// Lists the zones of a location from its status, appends a hot-water entry when there is
        /// one, then reorders the list by a saved index list from vendor data. Only the first
        /// gateway and its first temperature control system are read.
        /// </summary>
        public async Task<ResponseData<ZoneInfoResponse>> GetZoneListData(SettingsBaseRequest request)
        {
            var responseData = new ResponseData<ZoneInfoResponse>();
            var response = (IRestResponse)null;

            try
            {
                var reAuthenticationWrapperLocationStatus = await Reauthenticator(
                    (accessToken) => _locationStatusApi.GetStatusAsync(accessToken, request.LocationId, true),
                    request.RefreshToken,
                    request.AccessToken);

                response = reAuthenticationWrapperLocationStatus.Response;

                if (reAuthenticationWrapperLocationStatus.Result == ReauthenticationResult.Reauthenticated)
                {
                    responseData.ReauthenticatedResponseBuilder(reAuthenticationWrapperLocationStatus.AccessToken, reAuthenticationWrapperLocationStatus.RefreshToken);
                }

                

                if (response.StatusCode == (int)Jallavik.Utilities.HttpStatusCode.OK)
                {
                    // Parsed with Newtonsoft.Json directly rather than with the injected
                    // serialisation service.
                    var deserialisedResponse = Newtonsoft.Json.JsonConvert.DeserializeObject<LocationStatusResponse>(response.Content);

                    List<ZoneResponse> zones = new List<ZoneResponse>();

                    // A status without a Gateways list counts as an error: the 200 status is
                    // mapped through GetBasicErrorCodes and returned through the synchronous
                    // helper.
                    if (deserialisedResponse.Gateways == null)
                    {
                        var errorCode = Helpers.GetBasicErrorCodes(response.StatusCode, response.Content);
                        return ReturnErrorResponseData(responseData, errorCode, null);
                    }

                    var temperatureControlSystem = deserialisedResponse.Gateways[0].TemperatureControlSystems;
                    // Status is set to Success only in this branch; zones keep the controller's
                    // order and are all marked as not hot water.
                    if (temperatureControlSystem.Count != 0)
                    {
                        responseData.Status = ResponseStatus.Success;

                        zones = temperatureControlSystem[0].Zones
                            .Select((x, i) =>
                                new ZoneResponse
                                {
                                    Id = x.ZoneId,
                                    Name = x.Name,
                                    IsHotWater = false
                                })
                            .ToList();
                    }

                    // A present hot-water entry is appended after every zone, with its id from the
                    // DHW object, the fixed name "Hot Water" and IsHotWater true.
                    DomesticHotWaterStatusResponse hotwaterStatus = temperatureControlSystem[0].DHW;
                    if(hotwaterStatus != null)
                    {
                        zones.Add(new ZoneResponse
                        {
                            Id = hotwaterStatus.DhwId,
                            Name = "Hot Water",
                            IsHotWater = true
                        });
                    }

                    // Reads the saved order for this location id as key, under the same fixed
                    // vendor prefix that UpdateZoneOrder writes; this call goes straight to the
                    // API with request.AccessToken, outside Reauthenticator.
                    var deviceInfoResponse = await _vendorDataApi.GetVendorDataByUserIdAndVendorPrefixAndKeyAsync(request.AccessToken,
                        request.UserId, "lantalia.emea.honeywell", request.LocationId);

                    // Without a 200 here the zones keep their default order: controller order,
                    // then hot water.
                    if (deviceInfoResponse.StatusCode == (int)Jallavik.Utilities.HttpStatusCode.OK)
                    {
                        var deviceInfoData = Newtonsoft.Json.JsonConvert.DeserializeObject<VendorDataResponse>(deviceInfoResponse.Content);

                        // The stored value is split on commas and duplicates are dropped, keeping
                        // first occurrences: "5,2,5,7" becomes ["5", "2", "7"], which
                        // ZoneUtils.OrderSettingsListFromIndices then uses to order the zones.
                        var indices = deviceInfoData.Value.Split(',').Distinct().ToList();
                        zones = ZoneUtils.OrderSettingsListFromIndices(indices, zones);
                    }

                    responseData.Content = new ZoneInfoResponse()
                    {
                        Zones = zones
                    };

                    return responseData;
                }
            }
            catch
            {
                // The exception is discarded: the result gets Error status and a single
                // InnerExceptionError entry, built here rather than through a base helper.
                responseData.Status = ResponseStatus.Error;
                responseData.ErrorResponse = new List<ErrorResponse>
                {
                    new ErrorResponse
                    {
                        Code = ErrorCode.InnerExceptionError
                    }
                };

                return responseData;
            }

            // Reached for a non-200 location status.
            var errorCodeTwo = Helpers.GetBasicErrorCodes(response.StatusCode, response.Content);

            return ReturnErrorResponseData(responseData, errorCodeTwo, null);
        }

        /// <summary>
        /// Saves the caller's key and value unchanged as vendor data for the user, under the fixed
        /// prefix that GetZoneListData reads back and splits on commas. Success requires 204 No
        /// Content.
        /// </summary>
        public async Task<ResponseBase> UpdateZoneOrder(UpdateZoneOrderDataRequest request)
        {
            var response = (IRestResponse)null;
            var responseData = new ResponseBase();

            try
            {
                var dataRequest = new UpdateVendorDataRequest
                {
                    Key = request.UserData.Key,
                    Value = request.UserData.Value,
                    VendorPrefix = "lantalia.emea.honeywell",
                };

                var reAuthenticationWrapperVendorData = await Reauthenticator(
                    (accessToken) => _vendorDataApi.PutVendorDataAsync(accessToken, request.UserId, dataRequest),
                    request.RefreshToken,
                    request.AccessToken);

                response = reAuthenticationWrapperVendorData.Response;

                if (reAuthenticationWrapperVendorData.Result == ReauthenticationResult.Reauthenticated)
                {
                    responseData.ReauthenticatedResponseBuilder(reAuthenticationWrapperVendorData.AccessToken, reAuthenticationWrapperVendorData.RefreshToken);
                }
                // Vendor-data writes succeed only with 204; any other status is mapped by
                // GetBasicErrorCodes.
                if (response.StatusCode == (int)Jallavik.Utilities.HttpStatusCode.NoContent)
                {
                    responseData.Status = ResponseStatus.Success;
                    return responseData;
                }
            }
            catch
            {
                responseData.Status = ResponseStatus.Error;
                responseData.ErrorResponse = new List<ErrorResponse>
                {
                    new ErrorResponse
                    {
                        Code = ErrorCode.InnerExceptionError
                    }
                };

                return responseData;
            }

            var errorCode = Helpers.GetBasicErrorCodes(response.StatusCode, response.Content);

            return ReturnErrorResponseData(responseData, errorCode, null);
        }

        /// <summary>
        /// Renames one zone by its id. Unlike the other updates, success here is 201 Created, so a
        /// 200 or 204 goes to the error tail.
        /// </summary>
        public async Task<ResponseBase> UpdateZoneName(UpdateZoneNameRequest request)
        {
            var response = (IRestResponse)null;
            var responseData = new ResponseBase();

            try
            {
                var zoneNameRequest = new TemperatureZoneZoneNameRequest()
                {
                    NewZoneName = request.ZoneName
                };

                var reAuthenticationWrapperZoneName = await Reauthenticator(
                    (accessToken) => _temperatureZoneNameApi.PutNameAsync(accessToken, request.ZoneId, zoneNameRequest),
                    request.RefreshToken,
                    request.AccessToken);

                response = reAuthenticationWrapperZoneName.Response;

                if (reAuthenticationWrapperZoneName.Result == ReauthenticationResult.Reauthenticated)
                {
                    responseData.ReauthenticatedResponseBuilder(reAuthenticationWrapperZoneName.AccessToken, reAuthenticationWrapperZoneName.RefreshToken);
                }
                // Any status other than 201 falls through to GetBasicErrorCodes after the try
                // block.
                if (response.StatusCode == (int)Jallavik.Utilities.HttpStatusCode.Created)
                {
                    responseData.Status = ResponseStatus.Success;
                    return responseData;
                }
            }
            catch
            {
                responseData.Status = ResponseStatus.Error;
                responseData.ErrorResponse = new List<ErrorResponse>
                {
                    new ErrorResponse
                    {
                        Code = ErrorCode.InnerExceptionError
                    }
                };

                return responseData;
            }

            var errorCode = Helpers.GetBasicErrorCodes(response.StatusCode, response.Content);

            return ReturnErrorResponseData(responseData, errorCode, null);
        }

        /// <summary>
        /// Stores camera order in the same vendor-data space as zone order, but with "Security_"
        /// put before the key, so a camera order and a zone order given the same key do not
        /// overwrite each other: key "12" is written as "Security_12".
        /// </summary>
        public async Task<ResponseBase> UpdateSecurityCameraOrder(UpdateSecurityCameraOrderDataRequest request)
        {
            var response = (IRestResponse)null;
            var responseData = new ResponseBase();

            try
            {
                var dataRequest = new UpdateVendorDataRequest
                {
                    Key = "Security_" + request.UserData.Key,
                    Value = request.UserData.Value,
                    VendorPrefix = "lantalia.emea.honeywell",
                };

                var reAuthenticationWrapperCameraOrder = await Reauthenticator(
                    (accessToken) => _vendorDataApi.PutVendorDataAsync(accessToken, request.UserId, dataRequest),
                    request.RefreshToken,
                    request.AccessToken);

                response = reAuthenticationWrapperCameraOrder.Response;

                if (reAuthenticationWrapperCameraOrder.Result == ReauthenticationResult.Reauthenticated)
                {
                    responseData.ReauthenticatedResponseBuilder(reAuthenticationWrapperCameraOrder.AccessToken, reAuthenticationWrapperCameraOrder.RefreshToken);
                }

                // As with zone order, only 204 counts as success.
                if (response.StatusCode == (int)Jallavik.Utilities.HttpStatusCode.NoContent)
                {
                    responseData.Status = ResponseStatus.Success;
                    return responseData;
                }
            }
            catch
            {
                responseData.Status = ResponseStatus.Error;
                responseData.ErrorResponse = new List<ErrorResponse>
                {
                    new ErrorResponse
                    {
                        Code = ErrorCode.InnerExceptionError
                    }
                };

                return responseData;
            }

            var errorCode = Helpers.GetBasicErrorCodes(response.StatusCode, response.Content);

            return ReturnErrorResponseData(responseData, errorCode, null);
        }

        /// <summary>
        /// Fetches the time-zone list with the caller's access token alone and no Reauthenticator,
        /// so this result never carries renewed tokens.
        /// </summary>
        public async Task<ResponseData<TimeZoneInfoResponse>> GetTimeZones(string accessToken)
        {
            var responseData = new ResponseData<TimeZoneInfoResponse>();
            var response = (IRestResponse)null;

            try
            {
                // The language service picks the language in which the time zones are returned, as
                // in GetLocationInformation.
                var languageCode = _languageService.GetValidLanguageCodeExtended();

                response = await _timeZonesApi.GetTimezonesAsync(accessToken, languageCode);

                List<TimeZoneItemModel> timeZoneItemModels = null;
                // A 200 counts as success even if the body deserialises to null, in which case
                // TimeZones is null.
                if (response.StatusCode == (int)Jallavik.Utilities.HttpStatusCode.OK)
                {
                    timeZoneItemModels = _serialisationService.DeserializeObject<List<TimeZoneItemModel>>(response.Content);
                    responseData.Status = ResponseStatus.Success;
                    responseData.Content = new TimeZoneInfoResponse()
                    {
                        TimeZones = timeZoneItemModels
                    };
                    return responseData;
                }
            }
            catch
            {
                responseData.Status = ResponseStatus.Error;
                responseData.ErrorResponse = new List<ErrorResponse>
                {
                    new ErrorResponse
                    {
                        Code = ErrorCode.InnerExceptionError
                    }
                };

                return responseData;
            }

            // Reached only for a non-200 status, which is mapped to an error code from its status
            // and content.
            var errorCode = Helpers.GetBasicErrorCodes(response.StatusCode, response.Content);

            return ReturnErrorResponseData(responseData, errorCode, null);
        }
    }
}
