/*
 * Reads, updates and removes the comfort settings of a location: its gateway and its notification
 * email list. Each API call is passed to the inherited Reauthenticator as a function of the access
 * token, together with the request's refresh and access tokens. The wrapper it returns holds the
 * REST response, whether reauthentication happened, and the current tokens. When reauthentication
 * happened, the new tokens are copied into the response through ReauthenticatedResponseBuilder.
 * Exceptions become a Failure with AuthorisationApiError built in place, and unexpected status
 * codes map to specific error codes or to Helpers.GetBasicErrorCodes.
 */
using Honeywell.DataServices.Common.Facades.Models;
using RestSharp.Shim;
using Jallavik.Utilities;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Lantalia.ApiWrapper;
using Lantalia.DataServices.Facades.Interfaces;
using Lantalia.DataServices.Facades.Models.RequestResponses.Shared;
using Lantalia.DataServices.Facades.Models.RequestResponses.Web;
using Lantalia.DataServices.Facades.Lantalia.AppFacade;
using RenleTec.WebApi.Models.EMEA.Gateway.Responses;
using RenleTec.WebApi.Models.EMEA.Location.Requests;
using RenleTec.WebApi.Models.EMEA.Location.Responses;
using Melralix.Status.Facade.Interfaces;

namespace Lantalia.DataServices.Facades.Lantalia.AppFacade
{
    public class ComfortFacade : ReAutheticationFacade, IComfortFacade
    {
        readonly IGatewayApi _gatewayApi;
        readonly ILocationFacade _locationFacade;
        readonly ILocationNotificationSettingsApi _locationNotificationEmailApi;
        readonly ISerialisationService _serialisationService;
        public ComfortFacade(IGatewayApi gatewayApi, ILocationFacade locationFacade, IAuthorisationFacade authorisationFacade,
            ILocationNotificationSettingsApi locationNotificationEmailApi, ISerialisationService serialisationService, IMelralixStatusFacade melralixStatusFacade) : base(authorisationFacade, melralixStatusFacade)
        {
            _gatewayApi = gatewayApi;
            _locationFacade = locationFacade;
            _locationNotificationEmailApi = locationNotificationEmailApi;
            _serialisationService = serialisationService;
        }

        /// <summary>
        /// Makes two calls in order: first the gateways for the location, then the notification
        /// settings for the location and user. It succeeds only when both return 200.
        /// </summary>
        public async Task<ResponseData<GetComfortResponse>> GetComfort(GetComfortRequest request)
        {
            IRestResponse emailsResult = null;
            IRestResponse gatewaysResult;
            var responseData = new ResponseData<GetComfortResponse>();
            try
            {
                var result = await Reauthenticator(
                accessToken => _gatewayApi.GetGatewayByLocationIdAsync(accessToken, request.LocationId), request.RefreshToken, request.AccessToken);

                gatewaysResult = result.Response;
                //Update refresh/accessToken if reauthenticated
                if (result.Result == ReauthenticationResult.Reauthenticated)
                {
                    //Update the response object
                    responseData.ReauthenticatedResponseBuilder(result.AccessToken, result.RefreshToken);

                    //Update the request object
                    request.AccessToken = result.AccessToken;
                    // Writing the new tokens back into the request makes the second call below
                    // start from the refreshed tokens instead of the ones the first call used.
                    request.RefreshToken = result.RefreshToken;
                }

                // Reauthenticator is called again for the notification settings; its wrapper
                // replaces result, and only its Response is read.
                result = await Reauthenticator(accessToken => _locationNotificationEmailApi.GetNotificationSettingsAsync(accessToken, request.LocationId, request.UserId),
                request.RefreshToken, request.AccessToken);
                emailsResult = result.Response;

                // If either reply is not 200, control skips to the error mapping after the try
                // block.
                if (gatewaysResult.StatusCode == 200 && emailsResult.StatusCode == 200)
                {
                    responseData.Status = ResponseStatus.Success;

                    var gatewaysResponse = _serialisationService.DeserializeObject<List<GatewayResponse>>(gatewaysResult.Content);

                    var emails = _serialisationService.DeserializeObject<LocationNotificationEmailResponse>(emailsResult.Content);


                    // Only the first gateway in the list is returned, mapped to Id, MacId and Crc;
                    // an empty list gives a null Gateway.
                    responseData.Content = new GetComfortResponse() { Gateway = gatewaysResponse.Select(x => new Models.Models.Gateway() { Id = x.GatewayId, MacId = x.Mac, Crc = x.Crc }).FirstOrDefault(), NotificationEmails = emails.Emails };
                    return responseData;
                }
            }

            catch
            {
                // Any exception, including a deserialization failure, is reported as
                // AuthorisationApiError without a status-service lookup.
                responseData.Status = ResponseStatus.Failure;
                responseData.ErrorResponse = new List<ErrorResponse>() { new ErrorResponse() { Code = ErrorCode.AuthorisationApiError } };
                return responseData;

            }

            // The error code is derived from the gateway response only; the notification-settings
            // status is not consulted here.
            ErrorCode errorCode;

            // If it is 404 then send locationId related logs, not the gateway related
            if (gatewaysResult.StatusCode == 404)
            {
                errorCode = ErrorCode.LocationIdNotFound;
            }
            else
            {
                errorCode = Helpers.GetBasicErrorCodes(gatewaysResult.StatusCode, gatewaysResult.Content);
            }

            // The synchronous base helper is used, so GetComfort errors carry no status-service
            // result.
            return ReturnErrorResponseData(responseData, errorCode);
        }

        public async Task<ResponseBase> SaveComfort(EditComfortRequest request)
        {
            IRestResponse result = null;
            var responseData = new ResponseBase();
            try
            {
                // The email list is copied with ToList. A null NotificationEmails throws inside
                // the try block and is reported as AuthorisationApiError.
                var updateEmailsRequest = new LocationNotificationEmailsSettingRequest()
                {
                    Emails = request.NotificationEmails.ToList()
                };
                var reauthWrapper = await Reauthenticator(
                accessToken => _locationNotificationEmailApi.PutEmailsAsync(accessToken, request.LocationId, request.UserId, updateEmailsRequest), request.RefreshToken, request.AccessToken);
                result = reauthWrapper.Response;
                if (reauthWrapper.Result == ReauthenticationResult.Reauthenticated)
                {
                    responseData.ReauthenticatedResponseBuilder(reauthWrapper.AccessToken, reauthWrapper.RefreshToken);
                }
                // This update counts as successful only on 204 No Content.
                if (result.StatusCode == 204)
                {
                    responseData.Status = ResponseStatus.Success;
                    return responseData;
                }
            }
            catch
            {
                responseData.Status = ResponseStatus.Failure;
                responseData.ErrorResponse = new List<ErrorResponse>() { new ErrorResponse() { Code = ErrorCode.AuthorisationApiError } };
                return responseData;
            }

            ErrorCode errorCode;
            switch (result.StatusCode)
            {
                case 400:
                    // For 400 the body is read as a list of ErrorResponse. If any entry has
                    // InvalidEmailAddresses, that code is returned; otherwise the code is
                    // InvalidRequest. This parse runs outside the try block, so an exception here
                    // reaches the caller.
                    errorCode = _serialisationService.DeserializeObject<List<ErrorResponse>>(result.Content).Any(x => x.Code == ErrorCode.InvalidEmailAddresses)
                        ? ErrorCode.InvalidEmailAddresses
                        : ErrorCode.InvalidRequest;
                    break;
                case 404:
                    // 404 here means the location was not found.
                    errorCode = ErrorCode.LocationIdNotFound;
                    break;
                default:
                    errorCode = Helpers.GetBasicErrorCodes(result.StatusCode, result.Content);
                    break;
            }

            return ReturnErrorResponseData(responseData, errorCode);
        }

        public async Task<ResponseBase> DeleteComfort(GetByIdRequest request)
        {
            IRestResponse result = null;
            var responseData = new ResponseBase();
            try
            {
                // Deletes the gateway whose id is request.Id.
                var reauthWrapper = await Reauthenticator(
                    accessToken => _gatewayApi.DeleteGatewayAsync(accessToken, request.Id), request.RefreshToken, request.AccessToken);

                result = reauthWrapper.Response;
                if (reauthWrapper.Result == ReauthenticationResult.Reauthenticated)
                {
                    responseData.ReauthenticatedResponseBuilder(reauthWrapper.AccessToken, reauthWrapper.RefreshToken);
                }
                // Deletion counts as successful only on 201.
                if (result.StatusCode == 201)
                {
                    responseData.Status = ResponseStatus.Success;
                    return responseData;
                }
            }
            catch
            {
                responseData.Status = ResponseStatus.Failure;
                responseData.ErrorResponse = new List<ErrorResponse>() { new ErrorResponse() { Code = ErrorCode.AuthorisationApiError } };
                return responseData;

            }
            ErrorCode errorCode;
            switch (result.StatusCode)
            {
                case 400:
                    // A 400 reply maps to AttemptRemoveOnlyGateway and a 404 to
                    // LocationGatewayNotFound.
                    errorCode = ErrorCode.AttemptRemoveOnlyGateway;
                    break;
                case 404:
                    errorCode = ErrorCode.LocationGatewayNotFound;
                    break;
                default:
                    errorCode = Helpers.GetBasicErrorCodes(result.StatusCode, result.Content);
                    break;
            }
            return ReturnErrorResponseData(responseData, errorCode);
        }
    }
}
