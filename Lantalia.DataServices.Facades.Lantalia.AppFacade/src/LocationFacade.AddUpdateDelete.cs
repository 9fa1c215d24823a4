/*
 * Creates, updates and deletes locations, deletes gateways and removes a user's access to a
 * location by calling remote location, notification email, gateway and permission APIs. Each
 * method turns the HTTP status of the replies into a ResponseData or ResponseBase carrying a
 * success status or a mapped error code. Every method but DeleteLocation wraps its calls in
 * Reauthenticator, and when that reports fresh tokens they are written both to the reply and back
 * onto the request, so later calls in the same method use them. Adding or updating a location is
 * followed by a PUT of its notification emails. Exceptions inside the try blocks become a
 * SystemUnknown failure, and other statuses go through a per-method switch to an error code.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Honeywell.DataServices.Common.Facades.Models;
using Jallavik.Utilities;
using Lantalia.ApiWrapper;
using Lantalia.DataServices.Facades.Interfaces;
using Lantalia.DataServices.Facades.Models.Enums;
using Lantalia.DataServices.Facades.Models.RequestResponses.Shared;
using Lantalia.DataServices.Facades.Models.RequestResponses.Web;
using RenleTec.WebApi.Models.EMEA.Common.Enums;
using RenleTec.WebApi.Models.EMEA.Location.Enums;
using RenleTec.WebApi.Models.EMEA.Location.Requests;
using Country = Lantalia.DataServices.Facades.Models.Enums.Country;

namespace Lantalia.DataServices.Facades.Lantalia.AppFacade
{
    public partial class LocationFacade : ReAutheticationFacade, ILocationFacade
    {
        #region AddLocation
        /// <summary>
        /// Posts a new location for request.UserId and, only on 201 Created, reads the new id from
        /// the body and PUTs the notification email list to that id. Success needs that second call
        /// to return 204 No Content. If the email PUT returns anything else,
        /// NAIAULocationNotificationSettings is returned, with Content already holding the new id.
        /// Any POST status other than 201 leaves the try block and reaches the switch below.
        /// </summary>
        public async Task<ResponseData<RecordCreatedResponse>> AddLocation(AddLocationRequest request)
        {
            NewLocationRequest newLocationRequest;

            var responseData = new ResponseData<RecordCreatedResponse>();
            Honeywell.DataServices.Common.Facades.Models.ErrorCode errorCode;

            RestSharp.Shim.IRestResponse response = null;
            try
            {
                // Enum values are parsed from the request's strings, and the country enum is
                // converted to the API's country type. Postcode is empty for countries in
                // CountriesWithNoPostcodes and otherwise uppercased, so "ab1 2cd" is sent as "AB1
                // 2CD". A null Postcode for any other country throws here and ends in the
                // SystemUnknown reply.
                newLocationRequest = new NewLocationRequest
                {
                    City = request.City,
                    Country = Helpers.ConvertCountryEnumToLantaliaCountryEnum(Enum<Country>.Parse(request.CountryId)),
                    UseDaylightSaveSwitching = request.DaylightSavingTimeEnabled,
                    LocationType = Enum<LocationType>.Parse(request.LocationType),
                    Name = request.Name,
                    StreetAddress = request.StreetAddress,
                    TimeZone = Enum<RenleTec.WebApi.Models.EMEA.Common.Enums.TimeZone>.Parse(request.TimeZoneId),
                    Postcode = Helpers.CountriesWithNoPostcodes.Contains(request.CountryId) ? string.Empty : request.Postcode.ToUpper()
                };

                // Reauthenticator receives both tokens and calls the lambda with an access token.
                // Its result carries the raw response and, when it reports Reauthenticated, a new
                // token pair.
                var result = await Reauthenticator(accessToken => _locationApi.PostLocationAsync(accessToken, request.UserId, newLocationRequest), request.RefreshToken, request.AccessToken);
                response = result.Response;
                if (result.Result == ReauthenticationResult.Reauthenticated)
                {
                    responseData.ReauthenticatedResponseBuilder(result.AccessToken, result.RefreshToken);
                    // The new tokens must be written back onto the request because the email PUT
                    // below reads request.RefreshToken and request.AccessToken; otherwise it would
                    // start from the old pair.
                    request.AccessToken = result.AccessToken;
                    request.RefreshToken = result.RefreshToken;
                }

                // 0xC9 is HTTP 201 Created; any other status skips the email step and falls out of
                // the try block.
                if (response.StatusCode == 0xC9)
                {
                    // The created body is deserialized into RecordCreatedResponse, and only its Id
                    // is copied into a fresh object for the reply.
                    var id = _serialisationService.DeserializeObject<RecordCreatedResponse>(response.Content);
                    responseData.Content = new RecordCreatedResponse
                    {
                        Id = id.Id
                    };

                    // ToList on a null NotificationEmails throws, which is caught and reported as
                    // SystemUnknown even though the location was already created.
                    var settingsRequest = new LocationNotificationEmailsSettingRequest
                    {
                        Emails = request.NotificationEmails.ToList()
                    };

                    // Only the status of this call is checked: 204 No Content from the email PUT
                    // for the id just created means success.
                    if ((await Reauthenticator(accessToken => _locationNotificationEmailApi.PutEmailsAsync(accessToken, responseData.Content.Id, request.UserId, settingsRequest), request.RefreshToken, request.AccessToken)).Response.StatusCode == 0xCC)
                    {
                        responseData.Status = ResponseStatus.Success;
                        return responseData;
                    }

                    errorCode = Honeywell.DataServices.Common.Facades.Models.ErrorCode.NAIAULocationNotificationSettings;
                    return ReturnErrorResponseData(responseData, errorCode, null);
                }
            }
            catch
            {
                // Any exception from parsing, building requests, the API calls or deserialization
                // is reported as a single SystemUnknown error with Failure status.
                responseData.Status = ResponseStatus.Failure;
                responseData.ErrorResponse = new List<ErrorResponse>
                {
                    new ErrorResponse { Code = Honeywell.DataServices.Common.Facades.Models.ErrorCode.SystemUnknown }
                };
                return responseData;
            }

            // Reached only when the POST returned something other than 201, so response has been
            // assigned.
            switch (response.StatusCode)
            {
                case 0x190:
                    // For 400 Bad Request the body is read as a list of ErrorResponse. If any
                    // entry is NAIAULocationAlreadyExists, that code is returned; every other 400
                    // is reported as NAIAUDaylightSaving.
                    errorCode = _serialisationService.DeserializeObject<List<ErrorResponse>>(response.Content).Any(x => x.Code == Honeywell.DataServices.Common.Facades.Models.ErrorCode.NAIAULocationAlreadyExists) ? Honeywell.DataServices.Common.Facades.Models.ErrorCode.NAIAULocationAlreadyExists : Honeywell.DataServices.Common.Facades.Models.ErrorCode.NAIAUDaylightSaving;
                    break;
                // On create, 404 Not Found maps to NAIAUCountryNotFound, whereas the update path
                // maps it to NAIAULocationNotFound.
                case 0x194:
                    errorCode = Honeywell.DataServices.Common.Facades.Models.ErrorCode.NAIAUCountryNotFound;
                    break;
                default:
                    // Other statuses become a generic code built by Helpers.GetBasicErrorCodes
                    // from the status and body.
                    errorCode = Helpers.GetBasicErrorCodes(response.StatusCode, response.Content);
                    break;
            }

            return ReturnErrorResponseData(responseData, errorCode, null);
        }
        #endregion

        #region UpdateLocation
        /// <summary>
        /// Sends the edited fields in a PUT to request.LocationId, then PUTs the notification
        /// emails for the same location and user. Both calls are always made, whatever the first
        /// one returned. Success requires 204 No Content from both. Otherwise the error code is
        /// derived from the location PUT's status and body only, so a failed email update alone is
        /// reported through the location response.
        /// </summary>
        public async Task<ResponseBase> UpdateLocation(UpdateLocationRequest request)
        {
            EditLocationRequest updateLocationRequest;

            var responseData = new ResponseBase();
            RestSharp.Shim.IRestResponse updateLocationResult;
            RestSharp.Shim.IRestResponse updateEmailResult;

            try
            {
                // Built the same way as in AddLocation, except that the time zone comes from
                // request.TimeZone rather than a TimeZoneId field.
                updateLocationRequest = new EditLocationRequest
                {
                    City = request.City,
                    Country = Helpers.ConvertCountryEnumToLantaliaCountryEnum(Enum<Country>.Parse(request.CountryId)),
                    UseDaylightSaveSwitching = request.DaylightSavingTimeEnabled,
                    LocationType = Enum<LocationType>.Parse(request.LocationType),
                    Name = request.Name,
                    StreetAddress = request.StreetAddress,
                    TimeZone = Enum<RenleTec.WebApi.Models.EMEA.Common.Enums.TimeZone>.Parse(request.TimeZone),
                    Postcode = Helpers.CountriesWithNoPostcodes.Contains(request.CountryId) ? string.Empty : request.Postcode.ToUpper()
                };

                var result = await Reauthenticator(accessToken => _locationApi.PutLocationAsync(accessToken, request.LocationId, updateLocationRequest), request.RefreshToken, request.AccessToken);
                updateLocationResult = result.Response;
                if (result.Result == ReauthenticationResult.Reauthenticated)
                {
                    responseData.ReauthenticatedResponseBuilder(result.AccessToken, result.RefreshToken);
                    // The refreshed tokens must reach the request before the email PUT below,
                    // which reads them from it.
                    request.AccessToken = result.AccessToken;
                    request.RefreshToken = result.RefreshToken;
                }

                var updateEmailsRequest = new LocationNotificationEmailsSettingRequest
                {
                    Emails = request.NotificationEmails.ToList()
                };

                // This call runs even when the location PUT did not return 204.
                updateEmailResult = (await Reauthenticator(accessToken => _locationNotificationEmailApi.PutEmailsAsync(accessToken, request.LocationId, request.UserId, updateEmailsRequest), request.RefreshToken, request.AccessToken)).Response;

                // 0xCC is 204 No Content; both replies must carry it for success.
                if (updateLocationResult.StatusCode == 0xCC && updateEmailResult.StatusCode == 0xCC)
                {
                    responseData.Status = ResponseStatus.Success;
                    return responseData;
                }
            }
            catch
            {
                responseData.Status = ResponseStatus.Failure;
                responseData.ErrorResponse = new List<ErrorResponse>
                {
                    new ErrorResponse { Code = Honeywell.DataServices.Common.Facades.Models.ErrorCode.SystemUnknown }
                };
                return responseData;
            }

            Honeywell.DataServices.Common.Facades.Models.ErrorCode errorCode;
            // Uses the same 400 split as on create; here 404 means the location id was not found.
            switch (updateLocationResult.StatusCode)
            {
                case 0x190:
                    errorCode = _serialisationService.DeserializeObject<List<ErrorResponse>>(updateLocationResult.Content).Any(x => x.Code == Honeywell.DataServices.Common.Facades.Models.ErrorCode.NAIAULocationAlreadyExists) ? Honeywell.DataServices.Common.Facades.Models.ErrorCode.NAIAULocationAlreadyExists : Honeywell.DataServices.Common.Facades.Models.ErrorCode.NAIAUDaylightSaving;
                    break;
                case 0x194:
                    errorCode = Honeywell.DataServices.Common.Facades.Models.ErrorCode.NAIAULocationNotFound;
                    break;
                default:
                    errorCode = Helpers.GetBasicErrorCodes(updateLocationResult.StatusCode, updateLocationResult.Content);
                    break;
            }

            return ReturnErrorResponseData(responseData, errorCode, null);
        }
        #endregion

        #region DeleteGateway
        /// <summary>
        /// Deletes the gateway with request.Id through Reauthenticator and treats only 201 Created
        /// as success. A 400 maps to NAIAUGatewayCannotBeDeletedFromBackend, a 404 to
        /// NAIAUGatewayNotFound and anything else to a basic code. DeleteLocation repeats this
        /// mapping inline.
        /// </summary>
        public async Task<ResponseBase> DeleteGateway(GetByIdRequest request)
        {
            RestSharp.Shim.IRestResponse response = null;
            var responseData = new ResponseBase();

            try
            {
                var result = await Reauthenticator(accessToken => _gatewayApi.DeleteGatewayAsync(accessToken, request.Id), request.RefreshToken, request.AccessToken);
                response = result.Response;
                if (result.Result == ReauthenticationResult.Reauthenticated)
                {
                    responseData.ReauthenticatedResponseBuilder(result.AccessToken, result.RefreshToken);
                    request.AccessToken = result.AccessToken;
                    request.RefreshToken = result.RefreshToken;
                }

                if (response.StatusCode == 0xC9)
                {
                    responseData.Status = ResponseStatus.Success;
                    return responseData;
                }
            }
            catch
            {
                responseData.Status = ResponseStatus.Failure;
                responseData.ErrorResponse = new List<ErrorResponse>
                {
                    new ErrorResponse { Code = Honeywell.DataServices.Common.Facades.Models.ErrorCode.SystemUnknown }
                };
                return responseData;
            }

            Honeywell.DataServices.Common.Facades.Models.ErrorCode errorCode;
            switch (response.StatusCode)
            {
                case 0x190:
                    errorCode = Honeywell.DataServices.Common.Facades.Models.ErrorCode.NAIAUGatewayCannotBeDeletedFromBackend;
                    break;
                case 0x194:
                    errorCode = Honeywell.DataServices.Common.Facades.Models.ErrorCode.NAIAUGatewayNotFound;
                    break;
                default:
                    errorCode = Helpers.GetBasicErrorCodes(response.StatusCode, response.Content);
                    break;
            }

            return ReturnErrorResponseData(responseData, errorCode, null);
        }
        #endregion

        #region RemoveAccessToLocation
        /// <summary>
        /// Deletes the permission linking request.UserId to request.LocationId and succeeds only on
        /// 204 No Content. A 404 is reported as NAIAULocationNotFound, and every other status goes
        /// through GetBasicErrorCodes.
        /// </summary>
        public async Task<ResponseBase> RemoveAccessToLocation(RemoveAccessToLocationRequest request)
        {
            RestSharp.Shim.IRestResponse response = null;
            var responseData = new ResponseBase();
            try
            {
                var result = await Reauthenticator(accessToken => _locationPermissionApi.DeleteLocationPermissionsByLocationIdAndUserIdAsync(accessToken, request.LocationId, request.UserId), request.RefreshToken, request.AccessToken);
                response = result.Response;
                if (result.Result == ReauthenticationResult.Reauthenticated)
                {
                    responseData.ReauthenticatedResponseBuilder(result.AccessToken, result.RefreshToken);
                    request.AccessToken = result.AccessToken;
                    request.RefreshToken = result.RefreshToken;
                }
                if (response.StatusCode == 0xCC)
                {
                    responseData.Status = ResponseStatus.Success;
                    return responseData;
                }
            }
            catch
            {
                responseData.Status = ResponseStatus.Failure;
                responseData.ErrorResponse = new List<ErrorResponse>
                {
                    new ErrorResponse { Code = Honeywell.DataServices.Common.Facades.Models.ErrorCode.SystemUnknown }
                };
                return responseData;
            }

            Honeywell.DataServices.Common.Facades.Models.ErrorCode errorCode;
            if (response.StatusCode == 0x194)
            {
                errorCode = Honeywell.DataServices.Common.Facades.Models.ErrorCode.NAIAULocationNotFound;
            }
            else
            {
                errorCode = Helpers.GetBasicErrorCodes(response.StatusCode, response.Content);
            }
            return ReturnErrorResponseData(responseData, errorCode, null);
        }
        #endregion

        #region DeleteLocation

        /// <summary>
        /// Starts the location DELETE before touching the gateway, and without Reauthenticator, so
        /// it uses request.AccessToken as given and no refreshed tokens are returned. When
        /// GatewayId is set, the gateway is deleted next; a gateway status other than 201 returns
        /// that gateway's error at once. Otherwise the location task is awaited, and 204 No Content
        /// means success.
        /// </summary>
        public async Task<ResponseBase> DeleteLocation(DeleteLocationRequest request)
        {
            var deleteLocationTask = _locationApi.DeleteLocationAsync(request.AccessToken, request.Id); //we need to run this call in parallel so that it doesn't have a dependency on the gateway delete
            // True only when a gateway id was supplied. It is cleared once the gateway delete
            // returns 201, or when there is no gateway to delete, and only then is the location task awaited for success.
            var relaunchLocationTask = !string.IsNullOrEmpty(request.GatewayId);
            var responseData = new ResponseBase();

            //delete the gateway
            try
            {
                // With no gateway id, no gateway call is made and result stays null, which the
                // next check treats like a successful delete.
                var result = relaunchLocationTask ? await _gatewayApi.DeleteGatewayAsync(request.AccessToken, request.GatewayId) : null;
                if (result == null || result.StatusCode == 0xC9)
                {
                    relaunchLocationTask = false;
                }
                else
                {
                    Honeywell.DataServices.Common.Facades.Models.ErrorCode errorCode;
                    switch (result.StatusCode)
                    {
                        case 0x190:
                            errorCode = Honeywell.DataServices.Common.Facades.Models.ErrorCode.NAIAUGatewayCannotBeDeletedFromBackend;
                            break;
                        case 0x194:
                            errorCode = Honeywell.DataServices.Common.Facades.Models.ErrorCode.NAIAUGatewayNotFound;
                            break;
                        default:
                            errorCode = Helpers.GetBasicErrorCodes(result.StatusCode, result.Content);
                            break;
                    }
                 // This return does not wait for deleteLocationTask, so only the gateway's error
                 // is reported.
                 return ReturnErrorResponseData(responseData, errorCode, null);
                }

                //gateway deletion successful, now we can wait for location delete to finish
                if (!relaunchLocationTask)
                {
                    // Task.WhenAll over one task just awaits it; a faulted location delete
                    // rethrows here and is reported as SystemUnknown.
                    await Task.WhenAll(deleteLocationTask);
                    // Reading Result does not block because the task has completed; only 204 No
                    // Content counts as success.
                    if (deleteLocationTask.Result.StatusCode == 0xCC)
                    {
                        responseData.Status = ResponseStatus.Success;
                        return responseData;
                    }
                }
            }
            catch
            {
                responseData.Status = ResponseStatus.Failure;
                responseData.ErrorResponse = new List<ErrorResponse>
                {
                    new ErrorResponse { Code = Honeywell.DataServices.Common.Facades.Models.ErrorCode.SystemUnknown }
                };
                return responseData;
            }

            Honeywell.DataServices.Common.Facades.Models.ErrorCode errorCode1;
            // Reached only after the gateway step succeeded or was skipped and the location task
            // completed with a status other than 204, so Result is already available. A 400 maps
            // to NAIAULocationCannotBeRemovedFromLantalia and a 404 to NAIAULocationNotFound.
            switch (deleteLocationTask.Result.StatusCode)
            {
                case 0x190:
                    errorCode1 = Honeywell.DataServices.Common.Facades.Models.ErrorCode.NAIAULocationCannotBeRemovedFromLantalia;
                    break;
                case 0x194:
                    errorCode1 = Honeywell.DataServices.Common.Facades.Models.ErrorCode.NAIAULocationNotFound;
                    break;
                default:
                    errorCode1 = Helpers.GetBasicErrorCodes(deleteLocationTask.Result.StatusCode, deleteLocationTask.Result.Content);
                    break;
            }

            return ReturnErrorResponseData(responseData, errorCode1, null);
        }
        #endregion
    }
}
