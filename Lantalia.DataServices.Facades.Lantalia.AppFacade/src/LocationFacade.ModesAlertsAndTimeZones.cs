/*
 * Reads location, zone and time zone data from a remote service and maps it into this facade's
 * response models, and sends location, system mode and fan mode updates. Each network method
 * builds a request and calls an API client through Reauthenticator with the caller's refresh and
 * access tokens. If the tokens were renewed, it copies them into the response. It then checks for
 * one expected HTTP status code. Any exception thrown during the call becomes
 * SystemFailureUnableToProcessRequest, and other status codes are mapped to an ErrorCode by
 * Helpers or by a method-specific switch. The private helpers turn capability lists from the
 * service into local configuration models.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Honeywell.DataServices.Common.Facades;
using Honeywell.DataServices.Common.Facades.Models;
using Newtonsoft.Json;
using RestSharp.Shim;
using Jallavik.Utilities;
using Lantalia.ApiWrapper;
using Lantalia.DataServices.Facades.Interfaces;
using Lantalia.DataServices.Facades.Models.Enums;
using Lantalia.DataServices.Facades.Models.Models;
using Lantalia.DataServices.Facades.Models.RequestResponses.App;
using Lantalia.DataServices.Facades.Models.RequestResponses.Shared;
using RenleTec.WebApi.Models.EMEA.Common.Enums;
using RenleTec.WebApi.Models.EMEA.Common.Responses;
using RenleTec.WebApi.Models.EMEA.Location.Enums;
using RenleTec.WebApi.Models.EMEA.Location.Requests;
using RenleTec.WebApi.Models.EMEA.Location.Responses;
using RenleTec.WebApi.Models.EMEA.TemperatureControl.Enums;
using RenleTec.WebApi.Models.EMEA.TemperatureControl.Requests;
using RenleTec.WebApi.Models.EMEA.TemperatureControl.Responses;
using RenleTec.WebApi.Models.EMEA.TemperatureZone.Enums;
using RenleTec.WebApi.Models.EMEA.TemperatureZone.Requests;
using RenleTec.WebApi.Models.EMEA.TemperatureZone.Response;
using RecordCreatedResponse = Lantalia.DataServices.Facades.Models.RequestResponses.Shared.RecordCreatedResponse;

namespace Lantalia.DataServices.Facades.Lantalia.AppFacade
{
    public partial class LocationFacade : ReAutheticationFacade, ILocationFacade
    {
        /// <summary>
        /// Returns true only for the four Single* heating system types; every other
        /// HeatingSystemType, for example one not named Single, gives false.
        /// </summary>
        private static bool IsSingleZoneLocation(HeatingSystemType heatingSytem)
        {
            return heatingSytem == HeatingSystemType.SingleCentral
                   || heatingSytem == HeatingSystemType.SingleHeaterinthehome
                   || heatingSytem == HeatingSystemType.SingleBoilerinanOutbuilding
                   || heatingSytem == HeatingSystemType.SingleBoilerintheCellar;
        }

        public FanMode? GetCurrentFanModeFromZone(TemperatureZoneStatusResponse zone)
        {
            // Yields null when the zone has no FanStatus or its FanMode is unset; otherwise the
            // service fan mode is converted to the local FanMode enum. A null zone throws here,
            // since FanStatus is read without a check.
            return zone.FanStatus == null || !zone.FanStatus.FanMode.HasValue ? (FanMode?) null : Helpers.ConvertLantaliaTemperatureZoneFanMode(zone.FanStatus.FanMode.Value);
        }

        public bool? GetCurrentFanModeStatusFromZone(TemperatureZoneStatusResponse zone)
        {
            // Null means the zone reported no fan status at all, which is different from false (a
            // fan is present but its mode cannot be changed).
            return zone.FanStatus == null ? (bool?) null : zone.FanStatus.CanBeChanged;
        }

        private List<SystemModeConfiguration> TranslateSystemModes(List<TemperatureControlSystemModeCapabilitiesResponse> allowedSystemModes)
        {
            List<SystemModeConfiguration> modeConfigs = new List<SystemModeConfiguration>();
            // An empty list keeps the new empty list created above, so callers get an empty list
            // rather than null. A null argument throws when Count is read.
            if (allowedSystemModes.Count > 0)
            {
                // Each capability entry is converted one to one, so the output keeps the input's
                // order and length.
                modeConfigs = allowedSystemModes.Select(x => CreateSystemModeConfiguration(x)).ToList();
            }

            return modeConfigs;
        }

        private List<TemperatureZoneFanMode> TranslateFanModes(List<TemperatureZoneFanModeCapabilitiesResponse> allowedFanModes)
        {
            List<TemperatureZoneFanMode> returnVal = new List<TemperatureZoneFanMode>();

            // Same empty-list behaviour as TranslateSystemModes. Here the fan mode values are
            // passed through unchanged, with no enum conversion.
            if (allowedFanModes.Count > 0)
            {
                returnVal = allowedFanModes.Select(x => x.FanMode).ToList();
            }

            return returnVal;
        }

        /// <summary>
        /// Builds one SystemModeConfiguration from a capability entry. The permanent and temporary
        /// flags and MaxDuration are always copied. TimingResolution and TimingMode are only set
        /// when the service supplied them, so otherwise they keep the model's defaults.
        /// </summary>
        private SystemModeConfiguration CreateSystemModeConfiguration(TemperatureControlSystemModeCapabilitiesResponse x)
        {
            var systemModeConfiguration = new SystemModeConfiguration()
                                          {
                                              CanBePermanent = x.CanBePermanent,
                                              CanBeTemporary = x.CanBeTemporary,
                                              MaxDuration = x.MaxDuration
                                          };

            if (x.TimingResolution.HasValue)
            {
                systemModeConfiguration.TimingResolution = x.TimingResolution.Value;
            }

            // Converts the service system mode into the local quick-action type.
            // UpdateZoneSystemModeSettings uses the same helper when it sends a mode back.
            systemModeConfiguration.SystemMode = Helpers.ConvertLantaliaSystemModeToQuickActionType(x.SystemMode);

            if (x.TimingMode.HasValue)
            {
                // The conversion goes through the enum's name: the service TimingMode is turned
                // into text and parsed as HeatingSystemTimingMode. It therefore only works while
                // both enums share member names.
                systemModeConfiguration.TimingMode = Jallavik.Utilities.Enum<HeatingSystemTimingMode>.Parse((x.TimingMode).ToString());
            }

            return systemModeConfiguration;
        }

        public async Task<ResponseData<LocationAlertResponse>> LocationAlerts(LocationAlertRequest request, string systemId)
        {
            // Declared outside the try block so the status-based error mapping after it can read
            // the response. Every path where the call itself fails returns from the catch first,
            // so response is set when that code runs.
            IRestResponse response = null;
            ResponseData<LocationAlertResponse> responseData = new ResponseData<LocationAlertResponse>();
            try
            {
                // The lambda receives whichever access token Reauthenticator decides to use, which
                // may be a renewed one rather than request.AccessToken. The location status is
                // requested for request.LocationId.
                var retryResult = await Reauthenticator(async (accessToken) =>

                                                                                    await _locationStatusApi.GetStatusAsync(accessToken, request.LocationId, true), request.RefreshToken, request.AccessToken);

                response = retryResult.Response;

                // Copies the renewed tokens into the result so the caller can replace its stored
                // ones. This happens before the status check, so error responses carry them too.
                if (retryResult.Result == ReauthenticationResult.Reauthenticated)
                {
                    responseData.ReauthenticatedResponseBuilder(retryResult.AccessToken, retryResult.RefreshToken);
                }

                // Any status other than 200 skips this block and is mapped by
                // Helpers.GetBasicErrorCodes after the try/catch.
                if (response.StatusCode == 200)
                {
                    responseData.Status = ResponseStatus.Success;
                    bool gatewayCommunicationLostAlert = false;

                    var locationStatusResponse = _serialisationService.DeserializeObject<LocationStatusResponse>(response.Content);

                    // Only the first gateway is inspected. A location with no gateways throws
                    // here, and the catch reports SystemFailureUnableToProcessRequest.
                    var activeFault = locationStatusResponse.Gateways[0].ActiveFaults;

                    // A null ActiveFaults list means no faults, so the alert flag stays false.
                    if (activeFault != null)
                    {
                        gatewayCommunicationLostAlert = activeFault.Any(r => r.FaultType == FaultType.GatewayCommunicationLost);
                    }

                    responseData.Content = new LocationAlertResponse()
                    {
                        HasGatewayCommunicationLostAlerts = gatewayCommunicationLostAlert
                    };

                    return responseData;
                }
            }
            catch
            {
                responseData.Status = ResponseStatus.Error;
                responseData.ErrorResponse = new List<ErrorResponse>() { new ErrorResponse() { Code = ErrorCode.SystemFailureUnableToProcessRequest } };
                return responseData;
            }

            var errorCode = Helpers.GetBasicErrorCodes(response.StatusCode, response.Content);

            return ReturnErrorResponseData(responseData, errorCode);
        }

        public async Task<ResponseBase> UpdateLocationOnly(global::Lantalia.DataServices.Facades.Models.RequestResponses.Shared.UpdateLocationOnlyRequest request)
        {
            IRestResponse result = null;

            var responseData = new ResponseBase();

            Jallavik.Utilities.Enum<RenleTec.WebApi.Models.EMEA.Common.Enums.TimeZone>.Parse(request.TimeZone);

            try
            {
                var editLocation = new EditLocationRequest()
                                   {
                                       Name = request.Name,
                                       StreetAddress = request.StreetAddress,
                                       City = request.City,
                                       Postcode = Helpers.CountriesWithNoPostcodes.Contains(request.CountryId) ? string.Empty : request.Postcode.ToUpper(),
                                       Country = Helpers.ConvertCountryEnumToLantaliaCountryEnum(Jallavik.Utilities.Enum<global::Lantalia.DataServices.Facades.Models.Enums.Country>.Parse(request.CountryId)),
                                       LocationType = Jallavik.Utilities.Enum<LocationType>.Parse(request.LocationType),
                                       TimeZone = Jallavik.Utilities.Enum<RenleTec.WebApi.Models.EMEA.Common.Enums.TimeZone>.Parse(request.TimeZone),
                                       UseDaylightSaveSwitching = request.DaylightSavingTimeEnabled
                                   };

                var retryResult = await Reauthenticator(async (accessToken) => await _locationApi.PutLocationAsync(accessToken, request.LocationId, editLocation), request.RefreshToken, request.AccessToken);

                result = retryResult.Response;

                if (retryResult.Result == ReauthenticationResult.Reauthenticated)
                {
                    responseData.ReauthenticatedResponseBuilder(retryResult.AccessToken, retryResult.RefreshToken);
                }

                // A location update counts as successful only on 204 No Content. Any other status
                // continues to the error parsing below.
                if (result.StatusCode == 204)
                {
                    responseData.Status = ResponseStatus.Success;
                    return responseData;
                }
            }
            catch (Exception ex)
            {
                // Unlike the other methods in this file, this path passes the exception on to the
                // asynchronous error builder.
                return await ReturnErrorResponseDataAsync(responseData, ErrorCode.SystemFailureUnableToProcessRequest, ex);
            }

            ApiErrorResponse apiErrorResponseType = null;

            try
            {
                // The service may return a JSON array of errors, and only the first one is used.
                // An empty array gives null, which sends control to the basic status-code mapping
                // at the end.
                apiErrorResponseType = _serialisationService.DeserializeObject<List<ApiErrorResponse>>(result.Content).FirstOrDefault();
            }
            catch (JsonSerializationException ex)
            {
                // Fallback for a body that is a single error object rather than an array. Code is
                // overwritten with the HTTP status as text, so a 400 gives the code "400". That
                // code matches no case below, so it ends as SystemFailureUnableToProcessRequest.
                apiErrorResponseType = _serialisationService.DeserializeObject<ApiErrorResponse>(result.Content);
                apiErrorResponseType.Code = result.StatusCode.ToString();
                apiErrorResponseType.ErrorDescription = ex.Message;
            }

            if (apiErrorResponseType != null)
            {
                ErrorCode errorCode;
                // Only the two length-validation codes from the service get specific local errors.
                // Every other code, including a numeric status set by the fallback, maps to
                // SystemFailureUnableToProcessRequest.
                switch (apiErrorResponseType.Code)
                {
                    case "StreetAddressInvalidLength":
                        errorCode = ErrorCode.StreetAddressInvalidLength;
                        break;
                    case "CityInvalidLength":
                        errorCode = ErrorCode.CityInvalidLength;
                        break;
                    default:
                        errorCode = ErrorCode.SystemFailureUnableToProcessRequest;
                        break;
                }

                return ReturnErrorResponseData(responseData, errorCode);
            }

            // Reached only when no error object could be taken from the body. The mapping then
            // depends on the status code and raw content alone.
            var basicErrorCode = Helpers.GetBasicErrorCodes(result.StatusCode, result.Content);

            return await ReturnErrorResponseDataAsync(responseData, basicErrorCode);
        }

        public async Task<ResponseData<RecordCreatedResponse>> UpdateZoneSystemModeSettings(ZoneSystemModeUpdateRequest request)
        {
            IRestResponse response = null;

            var responseData = new ResponseData<RecordCreatedResponse>();

            try
            {
                // IsPermanent is sent as is. This method sends no duration, so only the mode and
                // permanence reach the service.
                var temperatureControlSystemModeRequest = new TemperatureControlSystemModeRequest()
                                                          {
                                                              SystemMode = Helpers.ConvertLantaliaSystemModeToQuickActionType(request.SystemMode),
                                                              Permanent = request.IsPermanent
                                                          };

                // request.ZoneId is passed as the target of the temperature control system mode
                // call.
                var retryResult = await Reauthenticator(async (accessToken) => await _temperatureControlSystemActionsApi.PutModeAsync(accessToken, request.ZoneId, temperatureControlSystemModeRequest),
                                                        request.RefreshToken,
                                                        request.AccessToken);

                response = retryResult.Response;

                if (retryResult.Result == ReauthenticationResult.Reauthenticated)
                {
                    responseData.ReauthenticatedResponseBuilder(retryResult.AccessToken, retryResult.RefreshToken);
                }

                // A mode change counts as successful only on 201. The response body is not read,
                // so Content stays unset even on success.
                if (response.StatusCode == 201)
                {
                    responseData.Status = ResponseStatus.Success;
                    return responseData;
                }
            }
            catch
            {
                responseData.Status = ResponseStatus.Error;
                responseData.ErrorResponse = new List<ErrorResponse>() { new ErrorResponse() { Code = ErrorCode.SystemFailureUnableToProcessRequest } };
                return responseData;
            }

            ErrorCode errorCode2;

            // A 404 is treated as the zone being unknown. Every other failure status goes to the
            // generic mapping, which receives no content.
            if (response.StatusCode == 404)
            {
                errorCode2 = ErrorCode.LocalZoneNotFound;
            }
            else
            {
                errorCode2 = Helpers.GetBasicErrorCodes(response.StatusCode, null);
            }

            return ReturnErrorResponseData(responseData, errorCode2);
        }

        public async Task<ResponseData<RecordCreatedResponse>> UpdateZoneFanModeSettings(ZoneFanModeUpdateRequest request)
        {
            IRestResponse response = null;

            var responseData = new ResponseData<RecordCreatedResponse>();

            try
            {
                // The local fan mode is converted to the service's fan mode through the same
                // helper used in GetCurrentFanModeFromZone.
                var temperatureZoneFanModeRequest = new TemperatureZoneFanModeRequest()
                                                    {
                                                        FanMode = Helpers.ConvertLantaliaTemperatureZoneFanMode(request.FanMode)
                                                    };

                var retryResult = await Reauthenticator(async (accessToken) => await _temperatureZoneFanModeApi.PutFanModeAsync(accessToken, request.ZoneId, temperatureZoneFanModeRequest),
                                                        request.RefreshToken,
                                                        request.AccessToken);

                response = retryResult.Response;

                if (retryResult.Result == ReauthenticationResult.Reauthenticated)
                {
                    responseData.ReauthenticatedResponseBuilder(retryResult.AccessToken, retryResult.RefreshToken);
                }

                // As with system modes, only 201 counts as success, and 404 below becomes
                // LocalZoneNotFound.
                if (response.StatusCode == 201)
                {
                    responseData.Status = ResponseStatus.Success;
                    return responseData;
                }
            }
            catch
            {
                responseData.Status = ResponseStatus.Error;
                responseData.ErrorResponse = new List<ErrorResponse>() { new ErrorResponse() { Code = ErrorCode.SystemFailureUnableToProcessRequest } };
                return responseData;
            }

            ErrorCode errorCode2;

            if (response.StatusCode == 404)
            {
                errorCode2 = ErrorCode.LocalZoneNotFound;
            }
            else
            {
                errorCode2 = Helpers.GetBasicErrorCodes(response.StatusCode, null);
            }

            return ReturnErrorResponseData(responseData, errorCode2);
        }

        public int GetTimeOffset(LocationResponse location)
        {
            // Zones that observe daylight saving report their live offset, and zones that do not
            // use the fixed offset. A location without a TimeZone gives an offset of zero.
            if (location.TimeZone != null && location.TimeZone.SupportsDaylightSaving)
            {
                return location.TimeZone.CurrentOffsetMinutes;
            }

            return location.TimeZone != null ? location.TimeZone.OffsetMinutes : 0;
        }

        public async Task<ResponseData<GetTimeZonesResponse>> GetTimeZones(string culture)
        {
            IRestResponse response = null;
            ResponseData<GetTimeZonesResponse> responseData = new ResponseData<GetTimeZonesResponse>();
            try
            {
                // The time zone list is requested with an empty access token and the default
                // language, and without Reauthenticator, so no token renewal can appear in this
                // response.
                response = await _timeZonesApi.GetTimezonesAsync(string.Empty, Language.Default);

                if (response.StatusCode == 200)
                {
                    var timezones = _serialisationService.DeserializeObject<List<TimeZoneResponse>>(response.Content);

                    responseData.Content = new GetTimeZonesResponse
                                           {
                                               TimeZones = new List<TimeZoneItemModel>()
                                           };

                    // Each service time zone becomes one TimeZoneItemModel in the same order.
                    // TimeZoneId is turned into its string form so callers can send it back to
                    // UpdateLocationOnly, which parses it with the same TimeZone enum.
                    foreach (var timezone in timezones)
                    {
                        responseData.Content.TimeZones.Add(new TimeZoneItemModel()
                                                           {
                                                               TimeZoneId = timezone.TimeZoneId.ToString(),
                                                               CurrentOffsetMinutes = timezone.CurrentOffsetMinutes,
                                                               DisplayName = timezone.DisplayName,
                                                               OffsetMinutes = timezone.OffsetMinutes,
                                                               SupportsDaylightSavingTime = timezone.SupportsDaylightSaving
                                                           });
                    }

                    // Success is set only after every entry is mapped. An exception part way
                    // through goes to the catch, which reports an error status.
                    responseData.Status = ResponseStatus.Success;

                    return responseData;
                }
            }
            catch
            {
                responseData.Status = ResponseStatus.Error;
                responseData.ErrorResponse = new List<ErrorResponse>() { new ErrorResponse() { Code = ErrorCode.SystemFailureUnableToProcessRequest } };
                return responseData;
            }

            // Any status other than 200 is mapped from the status code and raw content by the
            // shared helper.
            var errorCode = Helpers.GetBasicErrorCodes(response.StatusCode, response.Content);

            return ReturnErrorResponseData(responseData, errorCode);
        }
    }
}
