/*
 * Wraps the authorisation API for sign-in, token refresh and token revocation, turning raw REST
 * responses into ResponseData results. Sign-in chains two calls: the token call, then a
 * user-account lookup that uses the access token just received. Each method treats only HTTP 200
 * as success. Any exception is reported as AuthorisationApiError, and other status codes are
 * mapped through Helpers.GetBasicErrorCodes. Failures from sign-in and refresh go through the
 * async base helper, which adds the status-service result, while revocation uses the synchronous
 * FacadeBase helper.
 */
using Honeywell.DataServices.Common.Facades.Models;
using Newtonsoft.Json;
using RestSharp.Shim;
using Jallavik.AuthorisationApi;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Lantalia.ApiWrapper;
using Lantalia.DataServices.Facades.Interfaces;
using Lantalia.DataServices.Facades.Models.RequestResponses.Shared;
using Lantalia.DataServices.Facades.Lantalia.AppFacade;
using RenleTec.WebApi.Models.EMEA.UserAccount.Responses;
using Melralix.Status.Facade.Interfaces;

namespace Lantalia.DataServices.Facades.Lantalia.AppFacade
{
    public class AuthorisationFacade : AppFacadeBase, IAuthorisationFacade
    {
        private readonly IAuthorisationApi _authorisationApi;
        private readonly IUserAccountApi _userAccountApi;
        private readonly IEulaApi _eulaAccountApi;
        public AuthorisationFacade(IAuthorisationApi authorisationApi, IUserAccountApi userAccountApi,
            IEulaApi eulaAccountApi, IMelralixStatusFacade melralixStatusFacade) : base(melralixStatusFacade)
        {
            _authorisationApi = authorisationApi;
            _userAccountApi = userAccountApi;
            _eulaAccountApi = eulaAccountApi;
        }
        /// <summary>
        /// On 200 the body is read as a flat string dictionary, and the access_token and
        /// refresh_token entries are copied only when they are present.
        /// </summary>
        public async Task<ResponseData<AuthorisationResponse>> GetRefreshAndAccessTokensFromCredentials(string username, string password)
        {
            IRestResponse result = null;
            var responseData = new ResponseData<AuthorisationResponse>();
            try
            {
                result = await _authorisationApi.GetRefreshAndAccessTokensFromCredentials(new AuthorisationApiRequest()
                {
                    UserName = username,
                    Password = password
                });
                if (result.StatusCode == 200)
                {
                    responseData.Content = new AuthorisationResponse();
                    // A body of "null" deserializes to null, so the Any call below throws and the
                    // catch reports AuthorisationApiError.
                    var response = JsonConvert.DeserializeObject<Dictionary<string, string>>(result.Content);
                    if (response.Any())
                    {
                        if (response.ContainsKey("access_token"))
                        {
                            responseData.Content.AccessToken = response["access_token"];
                        }
                        if (response.ContainsKey("refresh_token"))
                        {
                            responseData.Content.RefreshToken = response["refresh_token"];
                        }
                    }
                    //get User Account
                    var userIdResult = await _userAccountApi.GetUserAccountAsync(responseData.Content.AccessToken);
                    // The user-account lookup above uses the new access token, which is null if
                    // the token response had no access_token entry. On 200, DisplayName is filled
                    // from the account's Firstname.
                    if (userIdResult.StatusCode == 200)
                    {
                        var userAccountResponse = JsonConvert.DeserializeObject<UserAccountResponse>(userIdResult.Content);
                        responseData.Content.UserId = userAccountResponse.UserId;
                        responseData.Content.DisplayName = userAccountResponse.Firstname;
                        responseData.Content.UserName = userAccountResponse.Username;
                        responseData.Status = ResponseStatus.Success;
                        return responseData;
                    }
                    // A non-200 user-account reply is reported as UserAccountApiError rather than
                    // being mapped by its status code.
                    return await ReturnErrorResponseDataAsync(responseData, ErrorCode.UserAccountApiError);
                }
            }
            catch (Exception ex)
            {
                // Exceptions from either call or from deserialization land here and are passed on
                // with the exception attached.
                return await ReturnErrorResponseDataAsync(responseData, ErrorCode.AuthorisationApiError, ex);
            }
            // Reached only when the token call returned without throwing but not with 200, so
            // result is set here.
            var errorCode = Helpers.GetBasicErrorCodes(result.StatusCode, result.Content);
            return await ReturnErrorResponseDataAsync(responseData, errorCode);
        }
        public async Task<ResponseData<RefreshAuthorisationResponse>> RefreshAccessToken(string refreshToken)
        {
            IRestResponse result = null;
            if (string.IsNullOrEmpty(refreshToken))
            {
                // A null or empty refresh token is replaced with the fixed string "update", so the
                // API call is always made with a non-empty value.
                refreshToken = "update";
            } 
            var responseData = new ResponseData<RefreshAuthorisationResponse>();
            try
            {
                result = await _authorisationApi.RefreshAccessToken(new AuthorisationApiTokenBase()
                {
                    RefreshToken = refreshToken
                });
                if (result.StatusCode == 200)
                {
                    responseData.Status = ResponseStatus.Success;
                    var response = JsonConvert.DeserializeObject<Dictionary<string, string>>(result.Content);
                    // Unlike sign-in, no user-account lookup follows, so the response holds only
                    // the two tokens.
                    responseData.Content = new RefreshAuthorisationResponse();
                    if (response.Any())
                    {
                        if (response.ContainsKey("access_token"))
                        {
                            responseData.Content.AccessToken = response["access_token"];
                        }
                        if (response.ContainsKey("refresh_token"))
                        {
                            responseData.Content.RefreshToken = response["refresh_token"];
                        }
                    }
                    return responseData;
                }
            }
            catch (Exception ex)
            {
                return await ReturnErrorResponseDataAsync(responseData, ErrorCode.AuthorisationApiError, ex);
            }
            var errorCode = Helpers.GetBasicErrorCodes(result.StatusCode, result.Content);
            return await ReturnErrorResponseDataAsync(responseData, errorCode);
        }

        public async Task<ResponseBase> InvalidateAuthorisation(string refreshToken)
        {
            IRestResponse request = null;
            var responseData = new ResponseBase();
            try
            {
                // Revokes the token through RevokeAccessToken; only a 200 reply counts as success.
                request = await _authorisationApi.RevokeAccessToken(new AuthorisationApiTokenBase()
                {
                    RefreshToken = refreshToken
                });
                if (request.StatusCode == 200)
                {
                    responseData.Status = ResponseStatus.Success;
                    return responseData;
                }
            }
            catch (Exception)
            {
                // This catch drops the exception and uses the synchronous base helper, so no
                // status-service lookup is made when revocation fails.
                return ReturnErrorResponseData(responseData, ErrorCode.AuthorisationApiError);
            }
            var errorCode = Helpers.GetBasicErrorCodes(request.StatusCode, request.Content);
            return ReturnErrorResponseData(responseData, errorCode);
        }
    }
}
