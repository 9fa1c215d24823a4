/*
 * Exposes friend management for a user account: deleting and creating a friend, reading and
 * updating which of the user's locations a friend may access, and resending a friend invitation.
 * Each public method turns its request into one or more calls on the injected API clients. It then
 * maps the HTTP status codes and error bodies that come back onto a ResponseBase whose Status and
 * ErrorResponse the caller reads. Delete, create and resend send their single call through the
 * inherited Reauthenticator, which takes both tokens. The two access-info methods call the APIs
 * directly with the request's access token and run their calls concurrently. Any exception is
 * caught and reported as UnableToContactServices.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using RestSharp.Shim;
using Lantalia.ApiWrapper;
using Lantalia.DataServices.Facades.Interfaces;
using Lantalia.DataServices.Facades.Models.Models;
using Lantalia.DataServices.Facades.Models.RequestResponses.Web;
using Lantalia.DataServices.Utilities;
using Honeywell.DataServices.Common.Facades.Models;
using Melralix.Status.Facade.Interfaces;
using RenleTec.WebApi.Models.EMEA.Location.Responses;
using RenleTec.WebApi.Models.EMEA.UserAccount.Requests;
using RenleTec.WebApi.Models.EMEA.UserAccount.Responses;
using Jallavik.Utilities;
using HttpStatus = System.Net.HttpStatusCode;

namespace Lantalia.DataServices.Facades.Lantalia.AppFacade
{
    /// <summary>
    /// The base class supplies Reauthenticator and ReturnErrorResponseData, and is built from the
    /// authorisation facade and the status facade passed to the constructor.
    /// </summary>
    public class FriendFacade : ReAutheticationFacade, IFriendFacade
    {
        /// <summary>
        /// Every error body and success body is turned into model objects through this service.
        /// </summary>
        private readonly ISerialisationService _serialisationService;
        private readonly IFriendApi _friendApi;
        private readonly IFriendInvitationApi _friendsInvitationApi;
        private readonly ILocationPermissionApi _locationPermissionApi;
        private readonly ILocationApi _locationApi;

        public FriendFacade(ISerialisationService serialisationService, IFriendApi friendApi, IFriendInvitationApi friendInvitationApi
            , ILocationPermissionApi locationPermissionApi, ILocationApi locationApi, Interfaces.IAuthorisationFacade authorisationFacade, IMelralixStatusFacade melralixStatusFacade)
            : base(authorisationFacade, melralixStatusFacade) 
        {
            _serialisationService = serialisationService;
            _friendApi = friendApi;
            _locationPermissionApi = locationPermissionApi;
            _locationApi = locationApi;
            _friendsInvitationApi = friendInvitationApi;
        }

        public async Task<ResponseBase> DeleteFriend(DeleteFriendRequest request)
        {
            IRestResponse restResponse = null;
            var responseData = new ResponseBase();
            try
            {
                // The API call is wrapped as a function of the access token rather than called
                // directly, so Reauthenticator can run it with whichever token it settles on.
                Func<string, Task<IRestResponse>> function = accessToken => _friendApi.DeleteFriendAsync(accessToken, request.UserId,request.FriendId);

                ReauthenticationWrapper wrapper = await Reauthenticator(function, request.RefreshToken, request.AccessToken);
                restResponse = wrapper.Response;

                // When the wrapper reports Reauthenticated, the new tokens are copied into the
                // response so the caller can store them for later requests.
                if (wrapper.Result == ReauthenticationResult.Reauthenticated)
                {
                    responseData.ReauthenticatedResponseBuilder(wrapper.AccessToken, wrapper.RefreshToken);
                }

                // Only 204 counts as success here. Any other status leaves the try block and is
                // mapped by Helpers.GetBasicErrorCodes.
                if (restResponse.StatusCode == (int)HttpStatus.NoContent)
                {
                    responseData.Status = ResponseStatus.Success;
                    return responseData;
                }
            }
            catch
            {
                // Any exception thrown while calling or reading the response lands here, including
                // a null wrapper response. It is reported as a single UnableToContactServices
                // error.
                responseData.Status = ResponseStatus.Failed;
                responseData.ErrorResponse = new List<ErrorResponse>()
                                            { new ErrorResponse() { Code = ErrorCode.UnableToContactServices } };
                return responseData;
            }

            // This point is reached only for a non-204 response; the status and raw content decide
            // the error code.
            var errorCode = Helpers.GetBasicErrorCodes(restResponse.StatusCode, restResponse.Content);
            return ReturnErrorResponseData(responseData, errorCode);
        }

        public async Task<ResponseBase> CreateFriend(CreateFriendRequest request)
        {
            IRestResponse restResponse = null;
            var responseData = new ResponseBase();
            try
            {
                // Maps the facade request onto the API's body shape; note the property name
                // changes from Username to UserName.
                var friendRequest = new NewFriendRequest
                {
                    Comment = request.Comment,
                    LocationIds = request.LocationIds,
                    UserName = request.Username
                };

                Func<string, Task<IRestResponse>> function = accessToken => _friendApi.PostFriendAsync(accessToken, request.UserId, friendRequest);

                ReauthenticationWrapper wrapper = await Reauthenticator(function, request.RefreshToken, request.AccessToken);
                restResponse = wrapper.Response;

                if (wrapper.Result == ReauthenticationResult.Reauthenticated)
                {
                    responseData.ReauthenticatedResponseBuilder(wrapper.AccessToken, wrapper.RefreshToken);
                }

                // Creation succeeds only on 201. A 400 carries an error list in its body; every
                // other status goes to the generic mapping below.
                if (restResponse.StatusCode == (int)HttpStatus.Created)
                {
                    responseData.Status = ResponseStatus.Success;
                    return responseData;
                }

                if (restResponse.StatusCode == (int)HttpStatus.BadRequest)
                {
                    var errorList = _serialisationService.DeserializeObject<List<ErrorResponse>>(restResponse.Content);
                    // A 400 whose body deserializes to an empty list still reports one
                    // UnableToContactServices error, so the caller never sees a failure without a
                    // code.
                    responseData.ErrorResponse = errorList.Any() ? errorList : new List<ErrorResponse>() { new ErrorResponse() { Code = ErrorCode.UnableToContactServices } };
                    responseData.Status = ResponseStatus.Failed;
                    return responseData;
                }
            }
            catch
            {
                responseData.Status = ResponseStatus.Failed;
                responseData.ErrorResponse = new List<ErrorResponse>()
                                            { new ErrorResponse() { Code = ErrorCode.UnableToContactServices } };
                return responseData;
            }
            var errorCode = Helpers.GetBasicErrorCodes(restResponse.StatusCode, restResponse.Content);
            return ReturnErrorResponseData(responseData, errorCode);
        }

        public async Task<ResponseData<GetEditAccessInfoResponse>> GetEditAccessInfo(GetEditAccessInfoRequest request)
        {
            var responseData = new ResponseData<GetEditAccessInfoResponse>();

            // Declared outside the try so the fall-through code after the try/catch can read its
            // status and content.
            Task<IRestResponse> userFriendsTask;
            try
            {
                // The three calls are all started before any is awaited, so they run concurrently.
                // Task.WhenAll then waits for every one to finish.
                userFriendsTask = _friendApi.GetFriendAsync(request.AccessToken, request.UserId);
                Task<IRestResponse> locationPermissionsTask = _locationPermissionApi.GetLocationPermissionsByUserIdAndFriendIdAsync(request.AccessToken, request.UserId, request.FriendId);
                Task<IRestResponse> locationsTask = _locationApi.GetLocationByUserIdAsync(request.AccessToken, request.UserId);

                await Task.WhenAll(userFriendsTask, locationPermissionsTask, locationsTask);
                // Content is built only when all three calls return 200. If any one differs,
                // control drops to the error mapping after the try.
                if (userFriendsTask.Result.StatusCode == (int)HttpStatus.OK && locationPermissionsTask.Result.StatusCode == (int)HttpStatus.OK && locationsTask.Result.StatusCode == (int)HttpStatus.OK)
                {
                    // First throws if the friend list has no entry with the requested FriendId.
                    // That exception is caught below and reported as UnableToContactServices.
                    var friend = _serialisationService.DeserializeObject<List<FriendResponse>>(userFriendsTask.Result.Content).First(x => x.FriendId == request.FriendId);
                    var locationPermissions = _serialisationService.DeserializeObject<List<LocationPermissionResponse>>(locationPermissionsTask.Result.Content);

                    var locations = _serialisationService.DeserializeObject<List<LocationResponse>>(locationsTask.Result.Content);

                    // Only locations whose owner is the requesting user are listed, and each is
                    // checked when a permission for the friend names it. Example: the user owns
                    // locations 1 and 2, and the permissions list holds location 2. The result is
                    // 1 unchecked and 2 checked. A location the user can see but does not own is
                    // left out.
                    responseData.Content = new GetEditAccessInfoResponse
                    {
                        Locations = locations.Where(x => x.LocationOwner.UserId == request.UserId).Select(x => new LocationItemModel() { Id = x.LocationId, Name = x.Name, IsChecked = locationPermissions.Any(y => y.LocationId == x.LocationId) }).ToList(),
                        Comments = friend.Comments,
                        EmailAddress = friend.Username,
                        Name = $"{friend.Firstname} {friend.Lastname}",
                        IsRegistered = friend.IsRegistered
                    };

                    responseData.Status = ResponseStatus.Success;

                    return responseData;
                }
            }
            catch
            {
                responseData.Status = ResponseStatus.Failed;
                responseData.ErrorResponse = new List<ErrorResponse>()
                                            { new ErrorResponse() { Code = ErrorCode.UnableToContactServices } };
                return responseData;
            }

            // The error code comes from the friends call's status and content only, even when it
            // was one of the other two calls that failed.
            var errorCode = Helpers.GetBasicErrorCodes(userFriendsTask.Result.StatusCode, userFriendsTask.Result.Content);
            return ReturnErrorResponseData(responseData, errorCode);
        }

        public async Task<ResponseBase> UpdateAccessInfo(UpdateAccessInfoRequest request)
        {
            // One task is collected per location to grant, one per location to remove, and one for
            // the friend comment update. Example: two grants and one removal give four tasks.
            List<Task<IRestResponse>> allTasks = new List<Task<IRestResponse>>();
            // The declared type is ResponseData, yet Content is never set; only Status and
            // ErrorResponse are filled before it is returned as a ResponseBase.
            var responseData = new ResponseData<GetEditAccessInfoResponse>();

            try
            {
                if (request.GrantAccessToLocationIds.Any())
                {
                    var grantTasks =
                        request.GrantAccessToLocationIds.Select(x => _locationPermissionApi.PostLocationPermissionsAsync(request.AccessToken, x, request.UserId, request.FriendId))
                            .ToList();

                    allTasks.AddRange(grantTasks);
                }

                if (request.RemoveAccessToLocationsIds.Any())
                {
                    var removeTasks = request.RemoveAccessToLocationsIds.Select(x => _locationPermissionApi.DeleteLocationPermissionsByLocationIdAndUserIdAndFriendIdAsync(request.AccessToken, x, request.UserId, request.FriendId)).ToList();
                    allTasks.AddRange(removeTasks);
                }


                // A null comment is sent as an empty string, so the friend update always carries a
                // Comment value.
                allTasks.Add(_friendApi.PutFriendAsync(request.AccessToken, request.UserId, request.FriendId, new UpdateFriendRequest { Comment = request.Comments ?? string.Empty }));

                // All permission and comment calls run concurrently. Calls that succeed are not
                // undone when another fails, so a failed result can still leave some changes
                // applied.
                await Task.WhenAll(allTasks);

                var errors = new List<ErrorResponse>();
                foreach (var task in allTasks)
                {
                    // Both 201 and 204 are accepted for every task, because the permission posts
                    // and the deletes or put can each return either status.
                    if (task.Result.StatusCode != (int)HttpStatus.Created && task.Result.StatusCode != (int)HttpStatus.NoContent)
                    {
                        // A 404 adds a fixed error code without reading the body, and the loop
                        // moves on to the next task.
                        if (task.Result.StatusCode == (int)HttpStatus.NotFound)
                        {
                            errors.Add(new ErrorResponse() { Code = ErrorCode.UserAccountUpdateFriendAndLocationPermissionFailed });
                            continue;
                        }

                        // For other failing statuses, only the first error item in the body is
                        // used. A failure whose body holds no item adds nothing to the error list.
                        var errorResponse = _serialisationService.DeserializeObject<List<ApiErrorResponse>>(task.Result.Content).FirstOrDefault();
                        if (errorResponse != null)
                        {
                            var errorCode = errorResponse.Code == "UsersAreNotFriends"
                                ? ErrorCode.UserAccountUpdateFriendAndLocationPermission_UserIsNotFriend
                                : ErrorCode.UserAccountUpdateFriendAndLocationPermission_UpdateFailed;

                            errors.Add(new ErrorResponse()
                            {
                                Code = errorCode
                            });
                        }
                    }
                }

                // Errors from every failed task are gathered first and returned together, one
                // entry per failed call that produced a code.
                if (errors.Any())
                {
                    responseData.Status = ResponseStatus.Failed;
                    responseData.ErrorResponse = new List<ErrorResponse>(errors);
                    return responseData;
                }

                responseData.Status = ResponseStatus.Success; 
                return responseData;
            }
            catch
            {
                responseData.Status = ResponseStatus.Failed;
                responseData.ErrorResponse = new List<ErrorResponse>()
                                            { new ErrorResponse() { Code = ErrorCode.UnableToContactServices } };
                return responseData;
            }
        }

        public async Task<ResponseBase> ResendFriendInvitation(ResendFriendInvitationRequest request)
        {
            IRestResponse restResponse = null;
            var responseData = new ResponseBase();
            try
            {
                Func<string, Task<IRestResponse>> function = accessToken => _friendsInvitationApi.PutResendAsync(accessToken, request.UserId, request.FriendId);

                ReauthenticationWrapper wrapper = await Reauthenticator(function, request.RefreshToken, request.AccessToken);
                restResponse = wrapper.Response;

                if (wrapper.Result == ReauthenticationResult.Reauthenticated)
                {
                    responseData.ReauthenticatedResponseBuilder(wrapper.AccessToken, wrapper.RefreshToken);
                }

                if (restResponse.StatusCode == (int)HttpStatus.NoContent)
                {
                    responseData.Status = ResponseStatus.Success;
                    return responseData;
                }

                // Both 400 and 404 carry an API error list. Its first item's code decides between
                // the not-friend error and the general update-failed error.
                if (restResponse.StatusCode == (int)HttpStatus.BadRequest || restResponse.StatusCode == (int)HttpStatus.NotFound)
                {
                    var errorResponse = _serialisationService.DeserializeObject<List<ApiErrorResponse>>(restResponse.Content).FirstOrDefault();
                    // When the body holds no error item, the response is still marked Failed but
                    // this method sets no ErrorResponse list.
                    if (errorResponse != null)
                    {
                        responseData.ErrorResponse = new List<ErrorResponse>();
                        responseData.ErrorResponse.Add(new ErrorResponse()
                        {
                            Code = errorResponse.Code == "UsersAreNotFriends"
                                ? ErrorCode.UserAccountUpdateFriendAndLocationPermission_UserIsNotFriend
                                : ErrorCode.UserAccountUpdateFriendAndLocationPermission_UpdateFailed
                        });
                    }
                    
                    responseData.Status = ResponseStatus.Failed;
                    return responseData;
                }
            }
            catch
            {
                responseData.Status = ResponseStatus.Failed;
                responseData.ErrorResponse = new List<ErrorResponse>()
                                            { new ErrorResponse() { Code = ErrorCode.UnableToContactServices } };
                return responseData;
            }
            // Statuses other than 204, 400 and 404 reach this generic mapping, which uses the raw
            // status and content.
            var errorCode = Helpers.GetBasicErrorCodes(restResponse.StatusCode, restResponse.Content);
            return ReturnErrorResponseData(responseData, errorCode);
        }
    }
}
