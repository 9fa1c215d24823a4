/*
 * Registers a gateway at a location, looks up the names shown before a move, and moves a gateway
 * by deregistering it and then registering it again. Each public method sends its remote call
 * through the inherited Reauthenticator, passing a delegate that takes an access token. Register
 * and MoveGateway record the token that was last used, so that later calls go out with the same
 * token. A 201 from the gateway API is treated as the start of an asynchronous comm task, and
 * PollCommTask waits for that task to finish. Outcomes are returned as response objects with error
 * codes, and the catch blocks turn any exception into ServiceException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Honeywell.DataServices.Common.Facades.Models;
using Melralix.Status.Facade.Interfaces;
using Lantalia.ApiWrapper;
using Lantalia.DataServices.Facades.Interfaces;
using Lantalia.DataServices.Facades.Models.Models;
using Lantalia.DataServices.Facades.Models.RequestResponses.Shared;
using Lantalia.DataServices.Facades.Models.RequestResponses.Web;
using RenleTec.WebApi.Models.EMEA.Common.Enums;
using RenleTec.WebApi.Models.EMEA.Common.Responses;
using RenleTec.WebApi.Models.EMEA.Location.Responses;
using ErrorCode = Honeywell.DataServices.Common.Facades.Models.ErrorCode;
using ErrorResponse = Honeywell.DataServices.Common.Facades.Models.ErrorResponse;
using ResponseBase = Honeywell.DataServices.Common.Facades.Models.ResponseBase;
using ResponseData = Honeywell.DataServices.Common.Facades.Models.ResponseData<Lantalia.DataServices.Facades.Models.RequestResponses.Web.GetMoveGatewayInfoResponse>;
using ResponseStatus = Honeywell.DataServices.Common.Facades.Models.ResponseStatus;
using RecordCreatedResponse = RenleTec.WebApi.Models.EMEA.Common.Responses.RecordCreatedResponse;
using Jallavik.Utilities;

namespace Lantalia.DataServices.Facades.Lantalia.AppFacade
{
    /// <summary>
    /// The base class supplies Reauthenticator and ReturnErrorResponseData, which every public
    /// method here relies on.
    /// </summary>
    public class GatewayFacade : ReAutheticationFacade, IGatewayFacade
    {
        private readonly ISerialisationService _serialisationService;
        private readonly ICommTasksApi _commTasksApi;
        private readonly ILocationApi _locationApi;
        private readonly ILocationInstallationInfoApi _locationInstallationInfoApi;
        private readonly IGatewayApi _gatewayApi;

        /// <summary>
        /// Together with CommTaskRetryDelay, which Task.Delay takes as milliseconds, this lets one
        /// poll run through 30 checks with a 5 s wait after each one, so about 150 s of waiting
        /// before it gives up.
        /// </summary>
        private const int CommTaskMaximumAttempts = 30;
        private const int CommTaskRetryDelay = 5000;

        /// <summary>
        /// The authorisation and status facades go only to the base class, which uses them for
        /// reauthentication.
        /// </summary>
        public GatewayFacade(ISerialisationService serialisationService, IGatewayApi gatewayApi, ICommTasksApi commTasksApi, ILocationApi locationApi, ILocationInstallationInfoApi locationInstallationInfoApi, IAuthorisationFacade authorisationFacade, IMelralixStatusFacade melralixStatusFacade) : base(authorisationFacade, melralixStatusFacade)
        {
            _gatewayApi = gatewayApi;
            _serialisationService = serialisationService;
            _commTasksApi = commTasksApi;
            _locationApi = locationApi;
            _locationInstallationInfoApi = locationInstallationInfoApi;
        }

        public async Task<ResponseBase> Register(RegisterGatewayRequest request)
        {
            // This stays null if Reauthenticator throws, but the catch returns early in that case,
            // so the fall-through after the try always has a response.
            RestSharp.Shim.IRestResponse response = null;
            ResponseBase responseData = new ResponseBase();

            try
            {
                var requestModel = new RenleTec.WebApi.Models.EMEA.Gateway.Requests.RegisterGatewayRequest()
                {
                    Crc = request.Crc,
                    MacId = request.MacId
                };

                // This starts as the caller's token. The delegate overwrites it on each call, so
                // if Reauthenticator calls the delegate again with a new token, PollCommTask polls
                // with that newer token.
                string usedAccessToken = request.AccessToken;
                Func<string, Task<RestSharp.Shim.IRestResponse>> function = (accessToken =>
                {
                    usedAccessToken = accessToken;
                    return _gatewayApi.PostGatewayAsync(accessToken, request.LocationId, requestModel);
                });
                var reauthOut = await Reauthenticator(function, request.RefreshToken, request.AccessToken);

                response = reauthOut.Response;

                // This is set before the status is checked, so every path after a completed call,
                // including the error paths, reports whether tokens were refreshed.
                responseData.IsReauthenticated = reauthOut.Result == ReauthenticationResult.Reauthenticated;
                
                // A 201 only means the API accepted the request and created a comm task whose Id
                // is in the body. Registration counts as done only when PollCommTask reports
                // Successful.
                if (response.StatusCode == 201)
                {
                    var responseCreated = _serialisationService.DeserializeObject<RecordCreatedResponse>(response.Content);

                    var commTaskResult = await PollCommTask(responseCreated.Id, usedAccessToken,
                        CommTaskMaximumAttempts, CommTaskRetryDelay);

                    if (commTaskResult == CommTaskResult.Successful)
                    {
                        responseData.Status = ResponseStatus.Success;
                        return responseData;
                    }
                    
                    // Failed, Expired and TimedOut all end up here with the same
                    // GatewayRegistrationError.
                    responseData.ErrorResponse = new List<ErrorResponse>
                    {
                        new ErrorResponse
                        {
                            Code = ErrorCode.GatewayRegistrationError
                        }
                    };
                    responseData.Status = ResponseStatus.Error;
                    return responseData;
                }
                else if (response.StatusCode == 400 || response.StatusCode == 404)
                {
                    // Only the first API error is mapped. LocationNotFound and any unrecognised
                    // code both become GatewayRegistrationError. If the list is empty, the status
                    // is still Error but no ErrorResponse list is set.
                    var apiError = _serialisationService
                        .DeserializeObject<List<ApiErrorResponse>>(response.Content)
                        .FirstOrDefault();
                    if (apiError != null)
                    {
                        responseData.ErrorResponse = new List<ErrorResponse>();
                        responseData.ErrorResponse.Add(new ErrorResponse()
                        {
                            Code = apiError.Code == "GatewayAlreadyRegisteredByUser" ? ErrorCode.GatewayAlreadyRegisteredByUser :
                                apiError.Code == "GatewayAlreadyRegisteredByDifferentUser" ? ErrorCode.GatewayAlreadyRegisteredByDifferentUser :
                                apiError.Code == "IncorrectCrc" ? ErrorCode.IncorrectCrc :
                                apiError.Code == "LocationNotFound"  ? ErrorCode.GatewayRegistrationError :
                                ErrorCode.GatewayRegistrationError
                        });
                    }

                    responseData.Status = ResponseStatus.Error;
                    return responseData;
                }
            }
            catch
            {
                // Any exception in the try block ends here, including ones thrown while
                // deserialising or polling, and the specific status is replaced by
                // ServiceException.
                responseData.Status = ResponseStatus.Error;
                responseData.ErrorResponse = new List<ErrorResponse>
                {
                    new ErrorResponse
                    {
                        Code = ErrorCode.ServiceException
                    }
                };
                return responseData;
            }

            // Any status other than 201, 400 or 404 falls through to here. The code and body are
            // mapped by Helpers.GetBasicErrorCodes and applied through ReturnErrorResponseData.
            var errorCode = Helpers.GetBasicErrorCodes(response.StatusCode, response.Content);
            return ReturnErrorResponseData(responseData, errorCode);
        }
        
        /// <summary>
        /// Finds the location that currently holds the gateway and the target location, so that
        /// their names can be shown before MoveGateway is called.
        /// </summary>
        public async Task<ResponseData> GetMoveInfo(GetMoveGatewayInfoRequest request)
        {
            RestSharp.Shim.IRestResponse response = null;
            ResponseData responseData = new ResponseData();

            try
            {
                // Fetches installation info for every location the user has, passing false for the
                // include flag. One call therefore covers both the source and the target location.
                Func<string, Task<RestSharp.Shim.IRestResponse>> function = (accessToken =>
                    _locationInstallationInfoApi.GetInstallationInfoByUserIdAndIncludeTemperatureControlSystemsAsync(accessToken, request.UserId, false));
                var reauthOut = await Reauthenticator(function, request.RefreshToken, request.AccessToken);

                response = reauthOut.Response;

                responseData.IsReauthenticated = reauthOut.Result == ReauthenticationResult.Reauthenticated;
                
                if (response.StatusCode == 200)
                {
                    var responseMessage =
                        _serialisationService.DeserializeObject<List<LocationInstallationInfoResponse>>(response.Content);

                    // Pairs each location with each of its gateways and keeps the first pair whose
                    // Mac matches request.GatewayMac ignoring case under the current culture. For
                    // example, "AA:BB" matches "aa:bb".
                    var fromLocation = responseMessage
                        .SelectMany(loc => loc.Gateways, (loc, inf) => new
                        {
                            loc,
                            inf
                        })
                        .Where(a => string.Compare(a.inf.GatewayInfo.Mac, request.GatewayMac, System.StringComparison.CurrentCultureIgnoreCase) == 0)
                        .Select(a => new
                        {
                            loc = a.loc.LocationInfo,
                            gateway = a.inf.GatewayInfo
                        })
                        .FirstOrDefault();
                    
                    // The target is found by exact LocationId equality, taking the first match.
                    var toLocation = responseMessage.FirstOrDefault(x=>x.LocationInfo.LocationId == request.ToLocationId);
                    
                    // If no gateway matched or the target location is missing, fromLocation or
                    // toLocation is null. Dereferencing it throws, which the catch reports as
                    // ServiceException.
                    responseData.Content = new GetMoveGatewayInfoResponse()
                    {
                        FromLocationName = fromLocation.loc.Name,
                        GatewayId = fromLocation.gateway.GatewayId,
                        ToLocationName = toLocation.LocationInfo.Name
                    };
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
                        Code = ErrorCode.ServiceException
                    }
                };
                return responseData;
            }

            // Non-200 responses are mapped through the shared helper in the same way as in
            // Register.
            var errorCode = Helpers.GetBasicErrorCodes(response.StatusCode, response.Content);
            return ReturnErrorResponseData(responseData, errorCode);
        }

        /// <summary>
        /// Returns Successful or Failed from the task state, Expired on a 404, or TimedOut once the
        /// number of attempts is used up. With numberOfAttempts at 0, it returns TimedOut without
        /// making any request.
        /// </summary>
        private async Task<CommTaskResult> PollCommTask(string id, string accessToken, int numberOfAttempts = CommTaskMaximumAttempts,
            int delayBetweenAttempts = CommTaskRetryDelay)
        {
            int checks = 0;

            while (checks < numberOfAttempts)
            {
                // Exceptions from this call are not caught here. They reach the caller's catch and
                // become ServiceException there.
                var commTaskResult = await _commTasksApi.GetCommtasksAsync(accessToken, id);

                if (commTaskResult.StatusCode == 200)
                {
                    var responseMessage =
                        _serialisationService.DeserializeObject<CommtaskStatusResponse>(commTaskResult.Content);

                    // Any state other than Completed or Failed counts as still running. It uses up
                    // one attempt and waits. For example, if the task reaches Completed on the
                    // third check, the method returns after two 5 s delays.
                    switch (responseMessage.State)
                    {
                        case CommtaskState.Completed:
                            return CommTaskResult.Successful;
                        case CommtaskState.Failed:
                            return CommTaskResult.Failed;
                    }

                    checks++;
                    await Task.Delay(delayBetweenAttempts);
                }
                else
                {
                    // A 404 ends polling at once, because the task id is no longer known. Any
                    // other non-200 status is retried like a pending state.
                    if (commTaskResult.StatusCode == 404)
                    {
                        return CommTaskResult.Expired;
                    }

                    checks++;
                    await Task.Delay(delayBetweenAttempts);
                }
            }

            // The delay also runs after the last attempt, so the full wait is used before this is
            // returned.
            return CommTaskResult.TimedOut;
        }
        
        /// <summary>
        /// Deregistering and registering are two separate comm tasks. If the second one fails, the
        /// gateway is left with no location, and the result reports this as its own error code.
        /// </summary>
        public async Task<ResponseBase> MoveGateway(MoveGatewayRequest request)
        {
            ResponseData responseData = new ResponseData();
            RestSharp.Shim.IRestResponse response = null;
            try
            {
                string usedAccessToken = request.AccessToken;
                Func<string, Task<RestSharp.Shim.IRestResponse>> function = (accessToken =>
                {
                    usedAccessToken = accessToken;
                    // The delete uses the gateway's Id. MacId and Crc are kept for the
                    // registration that follows.
                    return _gatewayApi.DeleteGatewayAsync(accessToken, request.Gateway.Id);
                });
                var reauthOut = await Reauthenticator(function, request.RefreshToken, request.AccessToken);

                response = reauthOut.Response;
                responseData.IsReauthenticated = reauthOut.Result == ReauthenticationResult.Reauthenticated;
                
                // A 201 carries the deregistration comm task Id, which is polled with the token
                // actually used for the delete.
                if (response.StatusCode == 201)
                {
                    var responseCreated = _serialisationService.DeserializeObject<RecordCreatedResponse>(response.Content);

                    var commTaskResult = await PollCommTask(responseCreated.Id, usedAccessToken,
                        CommTaskMaximumAttempts, CommTaskRetryDelay);

                    if (commTaskResult == CommTaskResult.Successful)
                    {
                        // attempt to register gateway at requested location
                        var registerRequest = new RegisterGatewayRequest()
                        {
                            AccessToken = usedAccessToken,
                            RefreshToken = reauthOut.Result == ReauthenticationResult.Reauthenticated ? reauthOut.RefreshToken : request.RefreshToken,
                            Crc = request.Gateway.Crc,
                            MacId = request.Gateway.MacId,
                            LocationId = request.LocationId
                        };

                        // The register call starts with usedAccessToken and, if a refresh
                        // happened, with the new refresh token. Register runs its own
                        // reauthentication, so its IsReauthenticated covers only its own call.
                        ResponseBase registerResponse = await Register(registerRequest);
                        // Any error from Register, including a specific one such as IncorrectCrc,
                        // is replaced here by GatewayMoveRegisterError.
                        if (registerResponse.Status == ResponseStatus.Error)
                        {
                            // register failed but we were able to deregister the gateway from the old location...
                            responseData.Status = ResponseStatus.Error;
                            responseData.ErrorResponse = new List<ErrorResponse>
                            {
                                new ErrorResponse
                                {
                                    Code = ErrorCode.GatewayMoveRegisterError
                                }
                            };
                            return responseData;
                        }

                        // On success, Register's own response is returned as it is, not
                        // responseData, so the flag set on responseData during deregistration is
                        // not passed back.
                        return registerResponse;
                    }
                    
                    // Failed, Expired or TimedOut deregistration stops the move before any
                    // registration is attempted.
                    responseData.ErrorResponse = new List<ErrorResponse>
                    {
                        new ErrorResponse
                        {
                            Code = ErrorCode.GatewayDeregisterError
                        }
                    };
                    responseData.Status = ResponseStatus.Error;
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
                        Code = ErrorCode.ServiceException
                    }
                };
                return responseData;
            }

            // A 401 that remains after reauthentication is reported as GatewayDeregisterError.
            // Every other non-201 status goes through the shared helper.
            ErrorCode errorCode = (response.StatusCode == 401) ? ErrorCode.GatewayDeregisterError : Helpers.GetBasicErrorCodes(response.StatusCode, response.Content);
            return ReturnErrorResponseData(responseData, errorCode);
        }
    }
}
