/*
 * Turns login and logout requests into calls on an authentication API and maps the JSON replies
 * into facade response models. A login builds a request from the user name, password and language,
 * awaits the API, deserialises a 200 reply with Newtonsoft.Json and picks a path by the reply's
 * message and code. Panel states go through HandlePanelInstallation, which copies the reply using
 * the GetPanel helpers, while other codes become error codes. Logout revokes an access token and
 * treats 200 or 406 as success. Both public methods catch exceptions and return the generic
 * unknown-reason error instead of throwing.
 */
using System;
using System.Threading.Tasks;
using Honeywell.DataServices.Common.Facades;
using Honeywell.DataServices.Common.Facades.Models;
using Honeywell.DataServices.Tc.Facade.Models.Authorisation.Request;
using Honeywell.DataServices.Tc.Facade.Models.Authorisation.Response;
using Newtonsoft.Json;
using System.Collections.Generic;
using AuthRequest = Obdalia.Api.Models.Authorisation.Request;
using TelcoApiResponse = Obdalia.Api.Models.Authorisation.Response;
using Obdalia.ApiWrapper;
using Lantalia.DataServices.Facades.Interfaces;

namespace Honeywell.DataServices.Tc.FacadeApi
{
    /// <summary>
    /// Each call builds its own response object, so the only state kept between calls is the two
    /// injected API clients.
    /// </summary>
    public class SecurityAuthorisationFacade : FacadeBase, ISecurityAuthorisationFacade
    {
        /// <summary>
        /// Client used both for login, which gets tokens from credentials, and for logout, which
        /// revokes a token.
        /// </summary>
        private readonly ITcAuthenticateApi _authorisationApi;
        private readonly ITcMessagesApi _messagesApi;

        public SecurityAuthorisationFacade(ITcAuthenticateApi authorisationApi, ITcMessagesApi messagesApi)
        {
            _authorisationApi = authorisationApi;
            _messagesApi = messagesApi;
        }

        /// <summary>
        /// Builds the successful login content from a deserialised reply and sets IsPanelInstalled
        /// from the flag the caller chose. Panel and Profile are read without null checks, so a
        /// reply missing either throws inside the try and yields the generic unknown-reason error.
        /// The nested Account, Firmware and Features fall back to new empty objects instead.
        /// </summary>
        private ResponseData<AuthenticationResponse> HandlePanelInstallation(ResponseData<AuthenticationResponse> responseData, TelcoApiResponse.Authentication response, bool isPanelInstalled)
        {
            try
            {
                responseData.Content = new AuthenticationResponse
                {
                    Code = response.Code,
                    DisarmCodeReqd = response.DisarmCodeReqd,
                    FullName = response.FullName,
                    Locale = response.Locale,
                    Message = response.Message,
                    Panel = new Panel
                    {
                        Id = response.Panel.Id,
                        Park = response.Panel.Park,
                        Code = response.Panel.Code,
                        EngCode = response.Panel.EngCode,
                        Eligibility = response.Panel.Eligibility,
                        Flag = response.Panel.Flag,
                        Account = response.Panel.Account != null ? GetPanelAccount(response.Panel.Account) : new Account(),
                        Firmware = response.Panel.Firmware != null ? GetPanelFirware(response.Panel.Firmware) : new Firmware(),
                        Features = response.Panel.Features != null ? GetPanelFeatures(response.Panel.Features) : new List<Honeywell.DataServices.Tc.Facade.Models.Authorisation.Response.Feature>()
                    },
                    PanelActionTimeout = response.PanelActionTimeout,
                    Profile = new Profile
                    {
                        Id = response.Profile.Id,
                        Name = response.Profile.Name,
                        Privileges = response.Profile.Privileges
                    },
                    SessionTimeout = response.SessionTimeout,
                    SessionToken = response.SessionToken,
                    UserID = response.UserID,
                    IsPanelInstalled = isPanelInstalled
                };

                // Any non-empty MaintenanceMode, such as "true", turns an otherwise successful
                // login into an error built from status 503. Content keeps the copied reply, and
                // Status is set to Error before the error helper is called.
                if (!string.IsNullOrEmpty(responseData.Content.Panel.Account.MaintenanceMode))
                {
                    var errorCode = SecurityHelpers.GetBasicErrorCodes(503, null);
                    responseData.Status = ResponseStatus.Error;
                    return ReturnErrorResponseData<AuthenticationResponse>(responseData, errorCode);
                }
                return responseData;
            }
            catch(Exception)
            {
                return ReturnErrorResponseData<AuthenticationResponse>(responseData, ErrorCode.GenericCodeWithUnknownReason);
            }
        }

        /// <summary>
        /// Logs in with credentials. Only a reply with status 200 is deserialised, and its Message
        /// must equal "Success" exactly (a case-sensitive match) before the three panel codes are
        /// honoured. Anything not returned earlier is mapped from the HTTP status and raw content
        /// at the end.
        /// </summary>
        public async Task<ResponseData<AuthenticationResponse>> GetRefreshAndAccessTokensFromCredentials(AuthorisationRequest authorisationRequest)
        {
            // Created before the try so the catch block can return its error on the same object.
            var responseData = new ResponseData<AuthenticationResponse>();
            try
        	{
                // Only the user name, password and language id are forwarded to the API request.
                AuthRequest.Authorisation acrRequest = new AuthRequest.Authorisation
                {
                    UserName = authorisationRequest.UserName,
                    Password = authorisationRequest.Password,
                    LanguageId = authorisationRequest.LanguageId
                };
                var response = await _authorisationApi.GetRefreshAndAccessTokensFromCredentialsAsync(acrRequest);
                if (response != null && response.StatusCode == 200)
                {
                    // A 200 reply whose body is not valid JSON throws here, and the catch block
                    // reports it as the generic unknown-reason error.
                    var responseContent = JsonConvert.DeserializeObject<TelcoApiResponse.Authentication>(response.Content);
                    if (responseContent.Message.Equals("Success"))
                    {
                        switch (responseContent.Code)
                        {
                            // PanelIsNotInstalled maps to IsPanelInstalled false. The next two
                            // codes both map to true, so a panel that is not visible is still
                            // reported as installed.
                            case (int)AuthenticationResponseCode.PanelIsNotInstalled:
                                return HandlePanelInstallation(responseData, responseContent, false);
                            case (int)AuthenticationResponseCode.PanelIsInstalled:
                            case (int)AuthenticationResponseCode.PanelIsNotVisible:
                                return HandlePanelInstallation(responseData, responseContent, true);
                            default:
                                //  We don't have a specific response code
                                //  Hence will be handled below
                                break;
                        }
                    }
                    
                    // Reached for a 200 reply whose message is not "Success" or whose code is not
                    // one of the three panel codes. For NoInstallerProfileOrUserRole, Panel and
                    // Profile are left null, IsPanelInstalled is not set, and the status is marked
                    // Error before the message is inspected.
                    if (responseContent.Code == (int)AuthenticationResponseCode.NoInstallerProfileOrUserRole)
                    {
                        responseData.Content = new AuthenticationResponse
                        {
                            Code = responseContent.Code,
                            DisarmCodeReqd = responseContent.DisarmCodeReqd,
                            FullName = responseContent.FullName,
                            Locale = responseContent.Locale,
                            Message = responseContent.Message,
                            Panel = null,
                            PanelActionTimeout = responseContent.PanelActionTimeout,
                            Profile = null,
                            SessionTimeout = responseContent.SessionTimeout,
                            SessionToken = responseContent.SessionToken,
                            UserID = responseContent.UserID
                        };
                        responseData.Status = ResponseStatus.Error;

                        // Two known messages map to 401 and 409 error codes. Any other message
                        // leaves this block and falls to the status-based mapping below, which
                        // then receives status 200.
                        if (responseContent.Message.Equals("login.error.authentication.failed"))
                        {
                            var errorCode = SecurityHelpers.GetBasicErrorCodes(401, null);
                            return ReturnErrorResponseData<AuthenticationResponse>(responseData, errorCode);
                        }
                        else if (responseContent.Message.Equals("domoweb.error.session.already.exists"))
                        {
                            var errorCode = SecurityHelpers.GetBasicErrorCodes(409, null);
                            return ReturnErrorResponseData<AuthenticationResponse>(responseData, errorCode);
                        }
                    }
                }
                // Shared fallback for non-200 statuses and for 200 replies not handled above. Both
                // the status code and the raw body are passed so the helper can choose the error
                // code.
                var errorResponse = SecurityHelpers.GetBasicErrorCodes(response.StatusCode, response.Content);
                return ReturnErrorResponseData<AuthenticationResponse>(responseData, errorResponse);
        	}
        	catch (Exception)
        	{
                return ReturnErrorResponseData<AuthenticationResponse>(responseData, ErrorCode.GenericCodeWithUnknownReason);
        	}
        }

        /// <summary>
        /// Copies the account field by field. Every field comes from the reply.
        /// </summary>
        private Account GetPanelAccount(TelcoApiResponse.Account account)
        {
            return new Account
            {
                Id = account.Id,
                AccessDetail = account.AccessDetail,
                AckCode = account.AckCode,
                VoiceId = account.VoiceId,
                Address = account.Address,
                Address1 = account.Address1,
                Address2 = account.Address2,
                Address3 = account.Address3,
                Address4 = account.Address4,
                AuthorizationDate = account.AuthorizationDate,
                Authorized = account.Authorized,
                Code = account.Code,
                ContractNumber = account.ContractNumber,
                Country = account.Country,
                CustomerEmail = account.CustomerEmail,
                CustomerNumber = account.CustomerNumber,
                DisarmCode = account.DisarmCode,
                Email = account.Email,
                FirstName = account.FirstName,
                Genre = account.Genre,
                IdentificationCode = account.IdentificationCode,
                IntercomCode = account.IntercomCode,
                Language = account.Language,
                LastName = account.LastName,
                MaintenanceMode = account.MaintenanceMode,
                MaintenanceModeStartDate = account.MaintenanceModeStartDate,
                Park = account.Park,
                PhoneHome = account.PhoneHome,
                PhoneLabel = account.PhoneLabel,
                PhoneMobile = account.PhoneMobile,
                PostCode = account.PostCode,
                RemoteCode = account.RemoteCode,
                SimCardId = account.SimCardId,
                State = account.State,
                Town = account.Town
            };
        }

        /// <summary>
        /// Copies the four firmware fields. It is called only when the reply carries a firmware
        /// object.
        /// </summary>
        private Firmware GetPanelFirware(TelcoApiResponse.Firmware firmware)
        {
            return new Firmware
            {
                Id = firmware.Id,
                Family = firmware.Family,
                SmsKey = firmware.SmsKey,
                Version = firmware.Version
            };
        }

        /// <summary>
        /// Copies only the Id and Name of each feature, keeping the reply's order, and an empty
        /// input list gives an empty list. Its one caller substitutes an empty list when the reply
        /// has no features, so features is never null here.
        /// </summary>
        private static List<Honeywell.DataServices.Tc.Facade.Models.Authorisation.Response.Feature> GetPanelFeatures(List<TelcoApiResponse.Feature> features)
        {
            List<Honeywell.DataServices.Tc.Facade.Models.Authorisation.Response.Feature> panelFeatures = new List<Honeywell.DataServices.Tc.Facade.Models.Authorisation.Response.Feature>();

            foreach (var feature in features)
            {
                panelFeatures.Add(new Honeywell.DataServices.Tc.Facade.Models.Authorisation.Response.Feature { Id = feature.Id, Name = feature.Name});
            }
            return panelFeatures;
        }

        /// <summary>
        /// Revokes the given access token. A status of 200 or 406 is reported as Success with no
        /// content, and any other status is mapped through the error-code helper. Exceptions,
        /// including a body that fails to deserialise, give the generic unknown-reason error.
        /// </summary>
        public async Task<ResponseBase> InvalidateAuthorisation(string accessToken)
        {
            var responseData = new ResponseBase();
            try
        	{
                var response = await _authorisationApi.RevokeAccessTokenAsync(accessToken);
                var responseContent = JsonConvert.DeserializeObject<TelcoApiResponse.Authentication>(response.Content);
                // 406 is grouped with 200, so a revocation that returns that status still reports
                // success to the caller.
                if (response.StatusCode == 200 || response.StatusCode == 406)
                {
                    responseData.Status = ResponseStatus.Success;
                    return responseData;
                }
                
                var errorCode = SecurityHelpers.GetBasicErrorCodes(response.StatusCode, response.Content);
                return ReturnErrorResponseData(responseData, errorCode);
        	}
        	catch (Exception)
        	{
                return ReturnErrorResponseData(responseData, ErrorCode.GenericCodeWithUnknownReason);
        	}
        }
    }
}
