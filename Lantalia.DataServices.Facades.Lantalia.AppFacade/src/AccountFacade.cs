/*
 * Turns the app's account requests into calls on remote APIs for user accounts, vendor data,
 * friends, contractors, passwords, activation and login agreements. It then maps each HTTP
 * response back to a ResponseBase or ResponseData carrying either a success status or an
 * ErrorCode. Calls made for a signed-in user mostly go through the inherited Reauthenticator,
 * which is handed a delegate taking an access token plus the request's refresh and access tokens.
 * When it reports Reauthenticated, the new token pair is copied onto the response for the caller.
 * Most methods share one shape: the expected success status returns at once, a 400 may be decoded
 * into a specific code, exceptions become G_DATASERVICES_SYSTEM_ERROR, and any other status is
 * mapped by Helpers.GetBasicErrorCodes.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Lantalia.DataServices.Facades.Interfaces;
using Honeywell.DataServices.Common.Facades.Models;
using RenleTec.WebApi.Models.EMEA.Contractor.Responses;
using RenleTec.WebApi.Models.EMEA.UserAccount.Requests;
using RenleTec.WebApi.Models.EMEA.UserAccount.Responses;
using Lantalia.DataServices.Facades.Models.Enums;
using Lantalia.DataServices.Facades.Models.RequestResponses.App;
using Lantalia.DataServices.Facades.Models.RequestResponses.Web;
using Lantalia.DataServices.Facades.Models.RequestResponses.Shared;
using Lantalia.DataServices.Facades.Models.Models;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RestSharp.Shim;
using IUserAccountsApi = Lantalia.ApiWrapper.IUserAccountApi;
using IVendorDataApi = Lantalia.ApiWrapper.IVendorDataApi;
using IUserFriendsApi = Lantalia.ApiWrapper.IFriendApi;
using IUserContractorConnectionApi = Lantalia.ApiWrapper.IUserContractorConnectionApi;
using IContractorApi = Lantalia.ApiWrapper.IContractorApi;
using IPasswordManagementApi = Lantalia.ApiWrapper.IUserAccountPasswordManagementApi;
using IUserAccountActivationApi = Lantalia.ApiWrapper.IUserAccountActivationApi;
using IUserAccountPasswordResetApi = Lantalia.ApiWrapper.IUserAccountPasswordResetApi;
using IUserAccountLoginAgreementsApi = Lantalia.ApiWrapper.IUserAccountLoginAgreementsApi;
using Jallavik.Utilities;
using Melralix.Status.Facade.Interfaces;

namespace Lantalia.DataServices.Facades.Lantalia.AppFacade
{
  /// <summary>
  /// Stateless apart from its injected API clients, so each call depends only on its request
  /// object. Reauthenticator, ReturnErrorResponseData, ReturnErrorResponseDataAsync and
  /// AuthorisationFacade are not declared here; they come from the base class.
  /// </summary>
  public class AccountFacade : ReAutheticationFacade, IAccountFacade
  {
    private readonly IUserAccountsApi _userAccountsApi;
    private readonly IVendorDataApi _vendorDataApi;
    /// <summary>
    /// Used for most response bodies. ChangePassword is the exception: it parses its 400 body with
    /// JsonConvert directly.
    /// </summary>
    private readonly ISerialisationService _serialisationService;
    private readonly IUserFriendsApi _userFriendsApi;
    private readonly IUserContractorConnectionApi _userContractorConnectionApi;
    private readonly IContractorApi _contractorApi;
    private readonly IPasswordManagementApi _userAccountPasswordManagementApi;
    private readonly IUserAccountActivationApi _userAccountActivationApi;
    private readonly IUserAccountPasswordResetApi _userAccountPasswordResetApi;
    private readonly IUserAccountLoginAgreementsApi _userAccountLoginAgreementsApi;

    /// <summary>
    /// The authorisation and status facades are passed to the base constructor, and DeleteAccount
    /// reaches the authorisation facade through the inherited AuthorisationFacade member. Every
    /// other dependency is kept in a readonly field and never replaced.
    /// </summary>
    public AccountFacade(IUserAccountsApi userAccountsApi, IVendorDataApi vendorDataApi,
        ISerialisationService serialisationService, IUserFriendsApi userFriendsApi
      , IUserContractorConnectionApi userContractorConnectionApi,
      IContractorApi contractorApi,
      IPasswordManagementApi userAccountPasswordManagementApi,
      IUserAccountActivationApi userAccountActivationApi,
      IUserAccountPasswordResetApi userAccountPasswordResetApi
      , IUserAccountLoginAgreementsApi userAccountLoginAgreementsApi
      , IAuthorisationFacade authorisationFacade
      , IMelralixStatusFacade melralixStatusFacade) : base(authorisationFacade, melralixStatusFacade)
    {
      _serialisationService = serialisationService;
      _userAccountsApi = userAccountsApi;
      _vendorDataApi = vendorDataApi;
      _userFriendsApi = userFriendsApi;
      _userContractorConnectionApi = userContractorConnectionApi;
      _contractorApi = contractorApi;
      _userAccountPasswordManagementApi = userAccountPasswordManagementApi;
      _userAccountActivationApi = userAccountActivationApi;
      _userAccountPasswordResetApi = userAccountPasswordResetApi;
      _userAccountLoginAgreementsApi = userAccountLoginAgreementsApi;
    }

    /// <summary>
    /// Fetches the account named by request.UserId using the caller's tokens and flattens it into
    /// GetUserInfoResponse. UserId and the tokens are not copied into Content here, unlike
    /// GetUserInformationFromAccesssToken.
    /// </summary>
    public async Task<ResponseData<GetUserInfoResponse>> GetUserInformation(GetUserInfoRequest request)
    {
      // Declared outside the try so the error mapping after it can read the status code. That
      // mapping is reached only when the try ran to its end without returning, so by then the
      // variable has been assigned.
      IRestResponse getUserInfoResponse = null;
      var responseData = new ResponseData<GetUserInfoResponse>();
      try
      {
        // The delegate takes the access token as a parameter instead of capturing
        // request.AccessToken, so Reauthenticator decides which token each attempt is sent with.
        var retVal = await Reauthenticator((string accessToken) => _userAccountsApi.GetUserAccountByUserIdAsync(accessToken, request.UserId), request.RefreshToken, request.AccessToken);
        getUserInfoResponse = retVal.Response;
        // Attaches the renewed token pair to the response so the caller can replace the tokens it
        // holds. This happens before the status check, so error responses carry the new tokens
        // too.
        if (retVal.Result == ReauthenticationResult.Reauthenticated)
          responseData.ReauthenticatedResponseBuilder(retVal.AccessToken, retVal.RefreshToken);
        // Only 200 counts as success. Any other status leaves the try and is turned into an error
        // code after the catch.
        if (getUserInfoResponse.StatusCode == 200)
        {
          var deserialisedResponse = _serialisationService.DeserializeObject<UserAccountResponse>(getUserInfoResponse.Content);

          // Converted once and reused for both the numeric CountryId and the display name, so the
          // two cannot disagree.
          var country = Helpers.ConvertLantaliaCountryEnumToCountryEnum(deserialisedResponse.Country);
          // The Postcode rule treats three values as "no postcode": an empty string, "." and "Not
          // Applicable". Example: "Not Applicable" becomes "" and "AB1 2CD" passes through
          // unchanged. A null postcode is unequal to all three, so it is passed on as null.
          responseData.Content = new GetUserInfoResponse
          {
            City = deserialisedResponse.City,
            CountryId = country,
            CountryName = country.GetEnumDisplay(),
            FirstName = deserialisedResponse.Firstname,
            LastName = deserialisedResponse.Lastname,
            Postcode = deserialisedResponse.Postcode != string.Empty && deserialisedResponse.Postcode != "." && deserialisedResponse.Postcode != "Not Applicable" ? deserialisedResponse.Postcode : string.Empty,
            StreetAddress = deserialisedResponse.StreetAddress,
            UserLanguage = Helpers.ConvertLantaliaLanguageEnumToLanguageEnum(deserialisedResponse.Language),
            Username = deserialisedResponse.Username
          };
          responseData.Status = ResponseStatus.Success;
          return responseData;
        }
      }
      catch (Exception ex)
      {
        // The exception is handed to the async error helper together with the system-error code,
        // so the caller sees G_DATASERVICES_SYSTEM_ERROR whatever was thrown.
        return await ReturnErrorResponseDataAsync(responseData, ErrorCode.G_DATASERVICES_SYSTEM_ERROR, ex);
      }
      // Reached for any status other than 200. The code is derived from the status and the raw
      // body.
      var errorCode = Helpers.GetBasicErrorCodes(getUserInfoResponse.StatusCode, getUserInfoResponse.Content);
      return await ReturnErrorResponseDataAsync(responseData, errorCode, null);
    }

    /// <summary>
    /// Sends the caller's edited profile with PUT and treats 204 as success. A 400 is narrowed to a
    /// field-specific code where the service names one.
    /// </summary>
    public async Task<ResponseBase> UpdateUserInformation(UpdateUserInfoRequest request)
    {
      // Built before the try, so anything thrown by the enum conversions or by Postcode.ToUpper
      // propagates to the caller instead of becoming a system-error response. Email is sent as
      // Username. The postcode is cleared when the country's enum name is in
      // Helpers.CountriesWithNoPostcodes, and upper-cased otherwise. Example: "ab1 2cd" is sent as
      // "AB1 2CD".
      var updateUserAccountRequest = new EditAccountRequest()
      {
        City = request.City,
        Country = Helpers.ConvertCountryEnumToLantaliaCountryEnum(request.Country),
        Username = request.Email,
        Firstname = request.Firstname,
        Lastname = request.Lastname,
        StreetAddress = request.StreetAddress,
        Language = Helpers.ConvertLanguageEnumToLantaliaLanguageEnum(request.UserLanguage),
        Postcode = Helpers.CountriesWithNoPostcodes.Contains(request.Country.ToString()) ? string.Empty : request.Postcode.ToUpper()
      };

      IRestResponse result = null;
      var responseData = new ResponseBase();
      try
      {
        var retVal = await Reauthenticator((accessToken) => _userAccountsApi.PutUserAccountAsync(accessToken, request.UserId, updateUserAccountRequest), request.RefreshToken, request.AccessToken);
        result = retVal.Response;
        // 204 is the only success status for this PUT.
        if (result.StatusCode == 204)
        {
          responseData.Status = ResponseStatus.Success;
          return responseData;
        }
        if (result.StatusCode == 400)
        {

          // Only the first error in the list is considered. An empty list gives null, and the code
          // then falls through to the general status mapping after the catch instead of returning
          // here.
          var response = _serialisationService.DeserializeObject<List<ApiErrorResponse>>(result.Content).FirstOrDefault();
          if (response != null)
          {
            responseData.ErrorResponse = new List<ErrorResponse>();
            ErrorCode errorCode;
            // Maps the service's error code string to an app ErrorCode. Codes not listed reach the
            // default branch.
            switch (response.Code)
            {
              case "UserAlreadyExists":
                errorCode = ErrorCode.G_DATASERVICES_USER_EXISTING;
                break;
              // First-name and last-name length failures share one app code, so the caller cannot
              // tell which field was too long.
              case "FirstNameInvalidLength":
              case "LastNameInvalidLength":
                errorCode = ErrorCode.G_OTHER_ERROR_INVALID_NAME_LENGHT;
                break;
              case "UsernameInvalidLength":
                errorCode = ErrorCode.G_OTHER_ERROR_INVALID_USERNAME_LENGHT;
                break;
              case "StreetAddressInvalidLength":
                errorCode = ErrorCode.G_OTHER_ERROR_INVALID_STREET_ADDRESS;
                break;
              case "CityInvalidLength":
                errorCode = ErrorCode.G_OTHER_ERROR_INVALID_CITY;
                break;
              // These service codes are named only for visibility. They share the default branch
              // and all become G_DATASERVICES_SYSTEM_ERROR.
              case "InvalidPostCodeFormat":
              case "UnsupportedLanguage":
              case "UnsupportedClientVersion":
              case "InvalidEmailFormat":
              case "InvalidCountry":
              case "InvalidInput":
              case "ParameterIsMissing":
              case "LatestEulaNotAccepted":
              default:
                errorCode = ErrorCode.G_DATASERVICES_SYSTEM_ERROR;
                break;
            }
            responseData.ErrorResponse.Add(new ErrorResponse { Code = errorCode });
            responseData.Status = ResponseStatus.Error;
            return responseData;
          }
        }

      }
      catch (Exception ex)
      {
        return await ReturnErrorResponseDataAsync(responseData, ErrorCode.G_DATASERVICES_SYSTEM_ERROR, ex);
      }
      // Reached for statuses other than 204 and 400, or for a 400 whose error list was empty.
      var errorCode1 = Helpers.GetBasicErrorCodes(result.StatusCode, result.Content);
      return await ReturnErrorResponseDataAsync(responseData, errorCode1, null);

    }

    /// <summary>
    /// Stores the chosen location id as a single vendor-data entry for the user, with success
    /// meaning 204.
    /// </summary>
    public async Task<ResponseBase> UpdatePrincipalLocation(UpdatePrincipalLocationRequest request)
    {
      // The vendor-data key is spelled "PrincipleLocation" and sits under the "lantalia.emea.honeywell"
      // prefix. Renaming either would write to a different entry from the one other readers use.
      var updateUserData = new UpdateVendorDataRequest()
      {
        Key = "PrincipleLocation",
        Value = request.PrincipalLocationId,
        VendorPrefix = "lantalia.emea.honeywell"
      };
      IRestResponse result = null;
      var responseData = new ResponseBase();
      try
      {
        var retVal = await Reauthenticator((accessToken) => _vendorDataApi.PutVendorDataAsync(accessToken, request.UserId, updateUserData), request.RefreshToken, request.AccessToken);
        result = retVal.Response;
        // Renewed tokens are passed back here as in the read methods.
        if (retVal.Result == ReauthenticationResult.Reauthenticated)
          responseData.ReauthenticatedResponseBuilder(retVal.AccessToken, retVal.RefreshToken);

        if (result.StatusCode == 204)
        {
          responseData.Status = ResponseStatus.Success;
          return responseData;
        }
      }
      catch (Exception ex)
      {
        return await ReturnErrorResponseDataAsync(responseData, ErrorCode.G_DATASERVICES_SYSTEM_ERROR, ex);
      }
      var errorCode = Helpers.GetBasicErrorCodes(result.StatusCode, result.Content);
      return await ReturnErrorResponseDataAsync(responseData, errorCode, null);
    }

    /// <summary>
    /// Creates an account from the registration form. No token is involved, since the user does not
    /// exist yet.
    /// </summary>
    public async Task<ResponseBase> RegisterNewUser(NewUserAccountRequest request)
    {
      var newUser = new NewAccountRequest
      {
        City = request.City,
        Country = Helpers.ConvertCountryEnumToLantaliaCountryEnum(request.Country),
        Username = request.Email,
        Firstname = request.Firstname,
        InvitationKey = request.InvitationKey,
        Lastname = request.Lastname,
        Password = request.Password,
        StreetAddress = request.StreetAddress,
        Postcode = request.Postcode,
        Language = Helpers.ConvertLanguageEnumToLantaliaLanguageEnum(request.UserLanguage),
        MarketingCommunicationAllowed = request.MarketingCommunicationAllowed,
        PersonalInformation3RdParties = request.PersonalInformation3RdParties
      };

      IRestResponse result = null;
      var responseData = new ResponseBase();
      try
      {
        // Called directly, without Reauthenticator, because a registering user has no tokens to
        // renew.
        result = await _userAccountsApi.PostUserAccountAsync(newUser);
        // Creation reports 201, not 200 or 204.
        if (result.StatusCode == 201)
        {

          responseData.Status = ResponseStatus.Success;
          return responseData;

        }
        if (result.StatusCode == 400)
        {
          var response = _serialisationService.DeserializeObject<List<ApiErrorResponse>>(result.Content).FirstOrDefault();
          if (response != null)
          {
            responseData.ErrorResponse = new List<ErrorResponse>();
            // Only UserAlreadyExists gets its own code. Every other first error from a 400 is
            // reported as G_DATASERVICES_USER_UPDATE_ERROR.
            responseData.ErrorResponse.Add(new ErrorResponse { Code = response.Code == "UserAlreadyExists" ? ErrorCode.G_DATASERVICES_USER_EXISTING : ErrorCode.G_DATASERVICES_USER_UPDATE_ERROR });
            responseData.Status = ResponseStatus.Error;
            return responseData;
          }
        }
      }
      catch (Exception ex)
      {
        // Unlike most methods here, the exception message is copied into the error response
        // instead of going through the async helper.
        responseData.Status = ResponseStatus.Error;
        responseData.ErrorResponse = new List<ErrorResponse> { new ErrorResponse { Code = ErrorCode.G_DATASERVICES_SYSTEM_ERROR, Message = ex.Message } };
        return responseData;
      }

      var errorCode = Helpers.GetBasicErrorCodes(result.StatusCode, result.Content);
      // Uses the synchronous helper, which receives no exception because none occurred on this
      // path.
      return ReturnErrorResponseData(responseData, errorCode);
    }

    /// <summary>
    /// Changes the password of request.UserId given the old and new values, with 204 as success. A
    /// 400 is checked for an invalid-password report.
    /// </summary>
    public async Task<ResponseBase> ChangePassword(UpdatePasswordRequest request)
    {
      var passwordChangeRequest = new ChangePasswordRequest()
      {
        OldPassword = request.OldPassword,
        NewPassword = request.NewPassword
      };

      IRestResponse result = null;
      var responseData = new ResponseBase();
      try
      {
        var retVal = await Reauthenticator((accessToken) => _userAccountPasswordManagementApi.PutPasswordAsync(accessToken, request.UserId, passwordChangeRequest), request.RefreshToken, request.AccessToken);
        result = retVal.Response;
        if (retVal.Result == ReauthenticationResult.Reauthenticated)
          responseData.ReauthenticatedResponseBuilder(retVal.AccessToken, retVal.RefreshToken);

        if (result.StatusCode == 204)
        {
          responseData.Status = ResponseStatus.Success;
          return responseData;
        }
        if (result.StatusCode == 400)
        {
          // Error is set before parsing. If parsing throws, the catch below replaces the whole
          // response with a system error.
          responseData.Status = ResponseStatus.Error;
          // The body is read as a list of string-to-string maps, so the check below ignores the
          // key names and looks only at the values.
          var response = Newtonsoft.Json.JsonConvert.DeserializeObject<List<Dictionary<string, string>>>(result.Content);
          // Example: if the first map's values include "InvalidPassword", the result is
          // G_DATASERVICES_API_INVALIDPASSWORD. An empty list, or a first entry without that
          // value, gives G_DATASERVICES_SYSTEM_ERROR.
          if (response.Any() && response.First().ContainsValue("InvalidPassword"))
          {
            responseData.ErrorResponse = new List<ErrorResponse> { new ErrorResponse { Code = ErrorCode.G_DATASERVICES_API_INVALIDPASSWORD } };
            return responseData;
          }
          responseData.ErrorResponse = new List<ErrorResponse> { new ErrorResponse { Code = ErrorCode.G_DATASERVICES_SYSTEM_ERROR } };
          return responseData;
        }
      }
      catch (Exception ex)
      {
        return await ReturnErrorResponseDataAsync(responseData, ErrorCode.G_DATASERVICES_SYSTEM_ERROR, ex);
      }

      var errorCode = Helpers.GetBasicErrorCodes(result.StatusCode, result.Content);
      return await ReturnErrorResponseDataAsync(responseData, errorCode, null);
    }

    /// <summary>
    /// Asks the activation API to send the activation mail again for the given address, with 201 as
    /// success.
    /// </summary>
    public async Task<ResponseBase> ResendActivationEmail(ResendActivationEmailRequest request)
    {
      var resendActivationEmailRequest = new ResendActivationRequest()
      {
        Username = request.EmailAddress
      };

      IRestResponse result = null;
      ResponseBase responseData = new ResponseBase();
      try
      {
        var retVal = await Reauthenticator((accessToken) => _userAccountActivationApi.PostActivationAsync(accessToken, resendActivationEmailRequest), request.RefreshToken, request.AccessToken);
        result = retVal.Response;
        if (retVal.Result == ReauthenticationResult.Reauthenticated)
          responseData.ReauthenticatedResponseBuilder(retVal.AccessToken, retVal.RefreshToken);

        if (result.StatusCode == 201)
        {
          responseData.Status = ResponseStatus.Success;
          return responseData;
        }

        if (result.StatusCode == 400)
        {
          // Only the first reported error is used. An empty list falls through to the general
          // mapping.
          var response = _serialisationService.DeserializeObject<List<ApiErrorResponse>>(result.Content).FirstOrDefault();
          if (response != null)
          {
            responseData.ErrorResponse = new List<ErrorResponse>();
            // UserNotFound becomes the dedicated not-found code. Every other first error becomes a
            // system error.
            responseData.ErrorResponse.Add(new ErrorResponse { Code = response.Code == "UserNotFound" ? ErrorCode.G_DATASERVICES_APP_ACCOUNT_RESENTACTIVATIONEMAIL_NOTFOUND : ErrorCode.G_DATASERVICES_SYSTEM_ERROR });
            responseData.Status = ResponseStatus.Error;
            return responseData;
          }
        }
      }
      catch
      {
        // The exception is discarded, and the response carries only the generic system-error code.
        responseData.Status = ResponseStatus.Error;
        responseData.ErrorResponse = new List<ErrorResponse> { new ErrorResponse { Code = ErrorCode.G_DATASERVICES_SYSTEM_ERROR } };
        return responseData;
      }
      var errorCode = Helpers.GetBasicErrorCodes(result.StatusCode, result.Content);
      return ReturnErrorResponseData(responseData, errorCode);
    }

    /// <summary>
    /// Reads the account belonging to whoever holds the access token, since no user id is sent.
    /// This lets a caller learn its own UserId from tokens alone.
    /// </summary>
    public async Task<ResponseData<GetUserInfoResponse>> GetUserInformationFromAccesssToken(GetUserInfoRequest request)
    {
      IRestResponse getUserInfoResponse = null;
      var responseData = new ResponseData<GetUserInfoResponse>();
      try
      {
        // GetUserAccountAsync receives only the token, so the token itself identifies the account.
        var retVal = await Reauthenticator((accessToken) => _userAccountsApi.GetUserAccountAsync(accessToken), request.RefreshToken, request.AccessToken);
        getUserInfoResponse = retVal.Response;
        if (retVal.Result == ReauthenticationResult.Reauthenticated)
          responseData.ReauthenticatedResponseBuilder(retVal.AccessToken, retVal.RefreshToken);

        if (getUserInfoResponse.StatusCode == 200)
        {
          var deserialisedResponse = _serialisationService.DeserializeObject<UserAccountResponse>(getUserInfoResponse.Content);

          var country = Helpers.ConvertLantaliaCountryEnumToCountryEnum(deserialisedResponse.Country);
          // Unlike GetUserInformation, Content also carries UserId and the tokens. The tokens
          // copied are the ones the request arrived with. A renewed pair, if any, is attached only
          // through ReauthenticatedResponseBuilder above.
          responseData.Content = new GetUserInfoResponse
          {
            UserId = deserialisedResponse.UserId,
            City = deserialisedResponse.City,
            CountryId = country,
            CountryName = country.GetEnumDisplay(),
            FirstName = deserialisedResponse.Firstname,
            LastName = deserialisedResponse.Lastname,
            Postcode = deserialisedResponse.Postcode != string.Empty && deserialisedResponse.Postcode != "." && deserialisedResponse.Postcode != "Not Applicable" ? deserialisedResponse.Postcode : string.Empty,
            StreetAddress = deserialisedResponse.StreetAddress,
            UserLanguage = Helpers.ConvertLantaliaLanguageEnumToLanguageEnum(deserialisedResponse.Language),
            Username = deserialisedResponse.Username,
            AccessToken = request.AccessToken,
            RefreshToken = request.RefreshToken
          };
          responseData.Status = ResponseStatus.Success;
          return responseData;
        }
      }
      catch
      {
        responseData.Status = ResponseStatus.Error;
        responseData.ErrorResponse = new List<ErrorResponse> { new ErrorResponse { Code = ErrorCode.G_DATASERVICES_SYSTEM_ERROR } };
        return responseData;
      }
      var errorCode = Helpers.GetBasicErrorCodes(getUserInfoResponse.StatusCode, getUserInfoResponse.Content);
      return ReturnErrorResponseData(responseData, errorCode);
    }

    /// <summary>
    /// Looks up an account by a password-reset key without any token and returns only its Username.
    /// This lets a reset page show whose password is being changed.
    /// </summary>
    public async Task<ResponseData<GetUserInfoByPasswordResetKeyResponse>> GetUserInformationByPasswordResetKey(string passwordResetKey)
    {
      IRestResponse getUserInfoResponse = null;
      var responseData = new ResponseData<GetUserInfoByPasswordResetKeyResponse>();
      try
      {
        getUserInfoResponse = await _userAccountsApi.GetUserAccountByPasswordResetKeyAsync(passwordResetKey);

        if (getUserInfoResponse.StatusCode == 200)
        {
          var deserialisedResponse = _serialisationService.DeserializeObject<UserAccountResponse>(getUserInfoResponse.Content);
          responseData.Content = new GetUserInfoByPasswordResetKeyResponse
          {
            Username = deserialisedResponse.Username
          };
          responseData.Status = ResponseStatus.Success;
          return responseData;
        }
      }
      catch
      {
        responseData.Status = ResponseStatus.Error;
        responseData.ErrorResponse = new List<ErrorResponse> { new ErrorResponse { Code = ErrorCode.G_DATASERVICES_SYSTEM_ERROR } };
        return responseData;
      }

      ErrorCode errorCode;
      // Both 400 and 404 are reported as "no such link", so an unknown key and a malformed key
      // look the same to the caller.
      if (getUserInfoResponse.StatusCode == 400 || getUserInfoResponse.StatusCode == 404)
      {
        errorCode = ErrorCode.G_DATASERVICES_EMAIL_NOLINKEXISTS;
      }
      else
      {
        errorCode = Helpers.GetBasicErrorCodes(getUserInfoResponse.StatusCode, getUserInfoResponse.Content);
      }
      return ReturnErrorResponseData(responseData, errorCode);
    }

    /// <summary>
    /// Confirms an account using the key from the activation mail. No token is used, and 204 means
    /// success.
    /// </summary>
    public async Task<ResponseBase> ActivateAccount(string key)
    {
      IRestResponse result = null;
      ResponseBase responseData = new ResponseBase();
      try
      {
        result = await _userAccountActivationApi.PutActivationAsync(key);

        if (result.StatusCode == 204)
        {
          responseData.Status = ResponseStatus.Success;
          return responseData;
        }
      }
      catch
      {
        responseData.Status = ResponseStatus.Error;
        responseData.ErrorResponse = new List<ErrorResponse> { new ErrorResponse { Code = ErrorCode.G_DATASERVICES_SYSTEM_ERROR } };
        return responseData;
      }
      // A 400 is read as an unknown or expired activation link. Other failures use the general
      // mapping.
      var errorCode = result.StatusCode == 400 ? ErrorCode.G_DATASERVICES_EMAIL_ACTIVATION_LINK_NOT_FOUND : Helpers.GetBasicErrorCodes(result.StatusCode, result.Content);
      return ReturnErrorResponseData(responseData, errorCode);
    }

    /// <summary>
    /// Both imported namespaces define a ResetPasswordRequest, so the web-side parameter and the
    /// API-side request below are written with full names.
    /// </summary>
    public async Task<ResponseBase> ResetPassword(global::Lantalia.DataServices.Facades.Models.RequestResponses.Web.ResetPasswordRequest resetPasswordRequest)
    {
      IRestResponse result = null;
      ResponseBase responseData = new ResponseBase();
      try
      {
        // Key becomes PasswordResetKey and Password becomes NewPassword. The request is built
        // inside the try, so a failure here also becomes a system error.
        var request = new RenleTec.WebApi.Models.EMEA.UserAccount.Requests.ResetPasswordRequest()
        {
          PasswordResetKey = resetPasswordRequest.Key,
          NewPassword = resetPasswordRequest.Password
        };
        result = await _userAccountPasswordResetApi.PutPasswordResetAsync(request);

        if (result.StatusCode == 204)
        {
          responseData.Status = ResponseStatus.Success;
          return responseData;
        }
      }
      catch
      {
        responseData.Status = ResponseStatus.Error;
        responseData.ErrorResponse = new List<ErrorResponse> { new ErrorResponse { Code = ErrorCode.G_DATASERVICES_SYSTEM_ERROR } };
        return responseData;
      }
      // A 400 is reported as a reset link that was not found. Other failures use the general
      // mapping.
      var errorCode = result.StatusCode == 400 ? ErrorCode.G_DATASERVICES_PASSWORD_LINK_NOT_FOUND : Helpers.GetBasicErrorCodes(result.StatusCode, result.Content);
      return ReturnErrorResponseData(responseData, errorCode);
    }

    /// <summary>
    /// Starts the forgotten-password flow for an email address, with 201 as success and no token.
    /// </summary>
    public async Task<ResponseBase> GeneratePasswordReset(GeneratePasswordResetRequest request)
    {
      IRestResponse result = null;
      var responseData = new ResponseBase();
      try
      {
        // The email address is sent as Username.
        ForgotPasswordRequest forgotPasswordRequest = new ForgotPasswordRequest() { Username = request.EmailAddress };
        result = await _userAccountPasswordResetApi.PostPasswordResetAsync(forgotPasswordRequest);

        if (result.StatusCode == 201)
        {
          responseData.Status = ResponseStatus.Success;
          return responseData;
        }
      }
      catch
      {
        responseData.Status = ResponseStatus.Error;
        responseData.ErrorResponse = new List<ErrorResponse> { new ErrorResponse { Code = ErrorCode.G_DATASERVICES_SYSTEM_ERROR } };
        return responseData;
      }
      // A 400 is reported as an invalid email address. Other failures use the general mapping.
      var errorCode = result.StatusCode == 400 ? ErrorCode.G_DATASERVICES_PASSWORD_INVALID_EMAILADDRESS : Helpers.GetBasicErrorCodes(result.StatusCode, result.Content);
      return ReturnErrorResponseData(responseData, errorCode);
    }

    /// <summary>
    /// Combines account details, friends and, when available, contractors into one response. This
    /// takes up to four sequential remote calls. Account and friends are required; contractors are
    /// optional.
    /// </summary>
    public async Task<ResponseData<AccountInformationResponse>> GetAccountInformation(AccountInformationRequest request)
    {
      IRestResponse getContractorsResult = null;
      IRestResponse getAccountResult = null;
      var responseData = new ResponseData<AccountInformationResponse>();
      try
      {
        // The first call may renew the tokens. Its outcome is the only one recorded on the
        // response.
        var retValGetAccountInfo = await Reauthenticator((accessToken) => _userAccountsApi.GetUserAccountByUserIdAsync(accessToken, request.UserId), request.RefreshToken, request.AccessToken);
        getAccountResult = retValGetAccountInfo.Response;
        if (retValGetAccountInfo.Result == ReauthenticationResult.Reauthenticated)
        {
          responseData.ReauthenticatedResponseBuilder(retValGetAccountInfo.AccessToken, retValGetAccountInfo.RefreshToken);
          // Writes the renewed pair back into the request so the later calls start from the new
          // tokens. This modifies the caller's request object.
          request.AccessToken = retValGetAccountInfo.AccessToken;
          request.RefreshToken = retValGetAccountInfo.RefreshToken;
        }

        var retValGetFriends = await Reauthenticator((accessToken) => _userFriendsApi.GetFriendAsync(accessToken, request.UserId), request.RefreshToken, request.AccessToken);
        var getFriendsResult = retValGetFriends.Response;

        // The connection list gives the ids the user is linked to. Names come from the separate
        // contractor catalogue fetched next.
        var retValGetContractorConnection = await Reauthenticator((accessToken) => _userContractorConnectionApi.GetContractorConnectionAsync(accessToken, request.UserId), request.RefreshToken, request.AccessToken);
        var getUserContractorsResult = retValGetContractorConnection.Response;

        // The catalogue is fetched only when the connection list loaded. Otherwise
        // getContractorsResult stays null.
        if (getUserContractorsResult.StatusCode == 200)
        {
          var retValGetContractor = await Reauthenticator((accessToken) => _contractorApi.GetContractorAsync(accessToken), request.RefreshToken, request.AccessToken);
          getContractorsResult = retValGetContractor.Response;
        }

        // Success needs both the account and friends calls to return 200. If either fails, the
        // error code after the catch is derived from the account response only.
        if (getAccountResult.StatusCode == 200 && getFriendsResult.StatusCode == 200)
        {
          var deserialisedAccountResponse = _serialisationService.DeserializeObject<UserAccountResponse>(getAccountResult.Content);

          var country = Helpers.ConvertLantaliaCountryEnumToCountryEnum(deserialisedAccountResponse.Country);
          var userInforesponse = new GetUserInfoResponse
          {
            City = deserialisedAccountResponse.City,
            CountryId = country,
            CountryName = country.GetEnumDisplay(),
            FirstName = deserialisedAccountResponse.Firstname,
            LastName = deserialisedAccountResponse.Lastname,
            Postcode = deserialisedAccountResponse.Postcode != string.Empty && deserialisedAccountResponse.Postcode != "." && deserialisedAccountResponse.Postcode != "Not Applicable" ? deserialisedAccountResponse.Postcode : string.Empty,
            StreetAddress = deserialisedAccountResponse.StreetAddress,
            UserLanguage = Helpers.ConvertLantaliaLanguageEnumToLanguageEnum(deserialisedAccountResponse.Language),
            Username = deserialisedAccountResponse.Username
          };

          // Success is set before the bodies are parsed. If parsing throws, the catch replaces the
          // response with a system error.
          responseData.Status = ResponseStatus.Success;
          var response = _serialisationService.DeserializeObject<List<FriendResponse>>(getFriendsResult.Content);
          // Friends is a deferred Select over the parsed list, so the mapping runs whenever the
          // caller enumerates it.
          responseData.Content = new AccountInformationResponse
          {
            UserInfo = userInforesponse,
            Friends = response.Select(x => new Friend()
            {
              Id = x.FriendId,
              FirstName = x.Firstname,
              LastName = x.Lastname,
              IsRegistered = x.IsRegistered,
              UserName = x.Username
            })
          };

          // The null check covers the case where the catalogue was never requested. Without both
          // lists loaded, Contractors is left unset while the response still succeeds.
          if (getContractorsResult != null && (getUserContractorsResult.StatusCode == 200 && getContractorsResult.StatusCode == 200))
          {
            var userContractors = _serialisationService.DeserializeObject<List<ContractorConnectionResponse>>(getUserContractorsResult.Content);
            var contractors = _serialisationService.DeserializeObject<List<ContractorResponse>>(getContractorsResult.Content);

            // Each connection is named from the catalogue by ContractorId, and a missing id yields
            // "Unknown". Example: connections 3 and 7 with a catalogue holding only 3 give 3 with
            // its name and 7 as "Unknown". The lookup scans the catalogue for each connection.
            responseData.Content.Contractors = userContractors.Select(x => new Contractor()
            {
              Id = x.ContractorId,
              Name = contractors.Any(y => y.ContractorId == x.ContractorId) ? contractors.FirstOrDefault(y => y.ContractorId == x.ContractorId).Name : "Unknown",
            });
          }
          return responseData;
        }
      }
      catch
      {
        responseData.Status = ResponseStatus.Error;
        responseData.ErrorResponse = new List<ErrorResponse> { new ErrorResponse { Code = ErrorCode.G_DATASERVICES_SYSTEM_ERROR } };
        return responseData;
      }
      // Reached when the account or friends call did not return 200.
      var errorCode = Helpers.GetBasicErrorCodes(getAccountResult.StatusCode, getAccountResult.Content);
      return ReturnErrorResponseData(responseData, errorCode);
    }

    private static bool ShouldShowAdvertisementCalculator(DateTime lastSeenDate)
    {
      var now = DateTime.UtcNow;
      return lastSeenDate.AddMonths(1).Date <= now.Date;
    }

    /// <summary>
    /// Deletes the account only after checking the username and password again. The token used for
    /// the delete comes from those credentials, not from any token the caller holds.
    /// </summary>
    public async Task<ResponseBase> DeleteAccount(DeleteAccountRequest request)
    {
      ResponseBase responseData = new ResponseBase();
      ResponseData<AuthorisationResponse> result;
      try
      {
        // A fresh token pair is obtained from the credentials. A wrong password therefore stops
        // the delete before any delete call is made.
        result = await AuthorisationFacade.GetRefreshAndAccessTokensFromCredentials(request.Username, request.Password);

        if (result.Status == ResponseStatus.Success)
        {
          // The access token from the credential check authorises the delete of request.UserId.
          var deleteResponse = await _userAccountsApi.DeleteUserAccountAsync(result.Content.AccessToken, request.UserId);
          if (deleteResponse.StatusCode == 204)
          {
            responseData.Status = ResponseStatus.Success;
            return responseData;
          }
          // Any non-204 delete status is returned with the general mapping.
          var deleteErrorCode = Helpers.GetBasicErrorCodes(deleteResponse.StatusCode, deleteResponse.Content);
          return ReturnErrorResponseData(responseData, deleteErrorCode);
        }
        // Every Error from the credential check is reported as a wrong password, whatever the
        // underlying cause.
        if (result.Status == ResponseStatus.Error)
        {
          responseData.Status = ResponseStatus.Error;
          responseData.ErrorResponse = new List<ErrorResponse> { new ErrorResponse { Code = ErrorCode.GenericWrongPassword } };
          return responseData;
        }
      }
      catch
      {
        responseData.Status = ResponseStatus.Error;
        responseData.ErrorResponse = new List<ErrorResponse> { new ErrorResponse { Code = ErrorCode.G_DATASERVICES_SYSTEM_ERROR } };
        return responseData;
      }
      // Reached when the status was neither Success nor Error. The authorisation result is
      // returned as the response.
      return result;

    }

    /// <summary>
    /// Reads the user's two login-agreement flags, with 200 as success.
    /// </summary>
    public async Task<ResponseData<GetMarketingPreferenceResponse>> GetMarketingPreference(GetMarketingPreferencesRequest getMarketingPreferenceRequest)
    {
      var responseData = new ResponseData<GetMarketingPreferenceResponse>();
      IRestResponse result = null;
      try
      {
        var retVal = await Reauthenticator((accessToken) => _userAccountLoginAgreementsApi.GetAgreementsAsync(accessToken, getMarketingPreferenceRequest.UserId), getMarketingPreferenceRequest.RefreshToken, getMarketingPreferenceRequest.AccessToken);
        result = retVal.Response;
        if (retVal.Result == ReauthenticationResult.Reauthenticated)
          responseData.ReauthenticatedResponseBuilder(retVal.AccessToken, retVal.RefreshToken);

        if (result.StatusCode == 200)
        {
          var response = _serialisationService.DeserializeObject<LoginAgreementsResponse>(result.Content);
          // The service's PersonalInformation3RdParties flag is exposed as
          // PersonalInformationThirdParties. The marketing flag keeps its name.
          responseData.Content = new GetMarketingPreferenceResponse
          {
            MarketingCommunicationAllowed = response.MarketingCommunicationAllowed,
            PersonalInformationThirdParties = response.PersonalInformation3RdParties
          };
          responseData.Status = ResponseStatus.Success;
          return responseData;
        }
      }
      catch (Exception)
      {
        responseData.Status = ResponseStatus.Error;
        responseData.ErrorResponse = new List<ErrorResponse> { new ErrorResponse { Code = ErrorCode.G_DATASERVICES_SYSTEM_ERROR } };
        return responseData;
      }
      var errorCode = Helpers.GetBasicErrorCodes(result.StatusCode, result.Content);
      return ReturnErrorResponseData(responseData, errorCode);
    }

    /// <summary>
    /// Writes both agreement flags for the user, with 204 as success.
    /// </summary>
    public async Task<ResponseBase> UpdateMarketingPreference(UpdateMarketingPreferencesRequest updateMarketingPreferenceRequest)
    {
      IRestResponse result = null;
      ResponseBase responseData = new ResponseBase();
      try
      {
        LoginAgreementsRequest request = new LoginAgreementsRequest
        {
          MarketingCommunicationAllowed = updateMarketingPreferenceRequest.MarketingCommunicationAllowed,
          PersonalInformation3RdParties = updateMarketingPreferenceRequest.PersonalInformationThirdParties
        };

        // Called directly with the request's access token, without Reauthenticator. The refresh
        // token is not used, and no renewed pair can come back.
        result = await _userAccountLoginAgreementsApi.PutAgreementsAsync(updateMarketingPreferenceRequest.AccessToken, updateMarketingPreferenceRequest.UserId, request);
        if (result.StatusCode == 204)
        {
          responseData.Status = ResponseStatus.Success;
          return responseData;
        }
      }
      catch
      {
        responseData.Status = ResponseStatus.Error;
        responseData.ErrorResponse = new List<ErrorResponse> { new ErrorResponse { Code = ErrorCode.G_DATASERVICES_SYSTEM_ERROR } };
        return responseData;
      }
      var errorCode = result.StatusCode == 400 ? ErrorCode.G_DATASERVICES_PASSWORD_LINK_NOT_FOUND : Helpers.GetBasicErrorCodes(result.StatusCode, result.Content);
      return ReturnErrorResponseData(responseData, errorCode);
    }
  }
}
