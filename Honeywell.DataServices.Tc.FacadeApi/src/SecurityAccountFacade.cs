/*
 * Exposes account registration, password flows, alert contacts, SMS notification settings, time
 * zones and GSM providers as ResponseData or ResponseBase results that carry an ErrorCode, by
 * wrapping a set of injected remote API clients. Most methods build their result object and await
 * a client call inside a try block. They check for status 200 first, then map chosen statuses and
 * deserialised CodeMessage body codes to specific errors, and fall back to Unknown,
 * UnableToConnect or a helper-derived code. The only instance state is the set of readonly
 * clients, so calls share nothing with each other. RegisterSecuritySystem chains account creation,
 * a login through the authorisation facade and two contact uploads, the last of them through
 * SaveContacts. GetSecurityAccount reuses SetSmsNotifications to probe the SMS state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Honeywell.DataServices.Common.Facades;
using Honeywell.DataServices.Common.Facades.Models;
using Honeywell.DataServices.Tc.Facade.Models.Account.Request;
using Honeywell.DataServices.Tc.Facade.Models.Account.Response;
using Honeywell.DataServices.Tc.Facade.Models.Authorisation.Request;
using Honeywell.DataServices.Tc.Facade.Models.Authorisation.Response;
using Newtonsoft.Json;
using RestSharp.Shim;
using Obdalia.ApiWrapper;
using Obdalia.Api.Models.Account.Request;
using Obdalia.Api.Models.Common;
using Obdalia.Api.Models.Contacts.Request;
using Lantalia.DataServices.Facades;
using Lantalia.DataServices.Facades.Interfaces;
using Lantalia.DataServices.Facades.Models;
using Lantalia.DataServices.Facades.Lantalia.AppFacade;
using Lantalia.DataServices.Utilities;
using GsmProviders = Obdalia.Api.Models.Account.Response.GsmProviders;
using TimeZoneList = Obdalia.Api.Models.TimeZone.Response.TimeZoneList;

namespace Honeywell.DataServices.Tc.FacadeApi
{
    /// <summary>
    /// Maps calls to the remote account, user, contact, time zone and provider services into
    /// ResponseData or ResponseBase results. Transport exceptions become UnableToConnect, and a 406
    /// status generally means an invalid access token.
    /// </summary>
    public class SecurityAccountFacade : FacadeBase, ISecurityAccountFacade
    {
        private readonly ITcLanguageApi _tcLanguageApi;
        /// <summary>
        /// Used for account creation and the GSM provider list. It has the same interface type as
        /// _accountApi but is filled from a separate constructor argument, so the two may refer to
        /// different instances.
        /// </summary>
        private readonly ITcAccountApi _tcAccountApi;
        private readonly ITcAuthenticateApi _authenticateApi;
        /// <summary>
        /// Serves password change, verification code requests, password reset and username
        /// recovery.
        /// </summary>
        private readonly ITcUserApi _userApi;
        /// <summary>
        /// Used to read, replace and delete alert contacts, both in SaveContacts and in the
        /// registration upload.
        /// </summary>
        private readonly ITcContactsApi _contactsApi;
        /// <summary>
        /// Only GetTimeZones calls this client.
        /// </summary>
        private readonly ITcTimeZoneApi _timeZoneApi;
        /// <summary>
        /// Used to read the account summary and to set SMS notifications.
        /// </summary>
        private readonly ITcAccountApi _accountApi;
        /// <summary>
        /// Used only by RegisterSecuritySystem. It logs in with the credentials of the account just
        /// created and returns the session token that the contact uploads need.
        /// </summary>
        private readonly ISecurityAuthorisationFacade _securityAuthorisationFacade;
        private readonly ITcPanelApi _tcPanelApi;


        /// <summary>
        /// Arguments are stored as given with no null check, so a missing client shows up only when
        /// a method uses it. Inside the try blocks the resulting exception is reported as
        /// UnableToConnect.
        /// </summary>
        public SecurityAccountFacade(ITcLanguageApi tcLanguageApi, ITcAccountApi tcAccountApi,
            ITcAuthenticateApi tcAuthenticateApi, ITcUserApi userApi, ITcContactsApi contactsApi,
            ITcTimeZoneApi timeZoneApi, ITcAccountApi accountApi, ISecurityAuthorisationFacade securityAuthorisationFacade,
            ITcPanelApi tcPanelApi)
        {
            _tcLanguageApi = tcLanguageApi;
            _tcAccountApi = tcAccountApi;
            _authenticateApi = tcAuthenticateApi;
            _userApi = userApi;
            _contactsApi = contactsApi;
            _timeZoneApi = timeZoneApi;
            _accountApi = accountApi;
            _securityAuthorisationFacade = securityAuthorisationFacade;
            _tcPanelApi = tcPanelApi;
        }

        /// <summary>
        /// Returns an empty view model with Success and makes no remote call.
        /// </summary>
        public async Task<ResponseData<SecurityAccountRegisterViewModelResponse>> GetSecurityAccountRegisterViewModel()
        {
            var responseData = new ResponseData<SecurityAccountRegisterViewModelResponse>();
            try
            {
                responseData.Content = new SecurityAccountRegisterViewModelResponse();
                responseData.Status = ResponseStatus.Success;
                return responseData;
            }
            catch (Exception ex)
            {
                return ReturnErrorResponseData(responseData, ErrorCode.UnableToConnect);
            }
        }

        /// <summary>
        /// Fetches time zones and turns each one into an id and name pair, where the id is the zone
        /// key as text. The list comes back ordered by name.
        /// </summary>
        public async Task<ResponseData<TimeZonesResponse>> GetTimeZones(string accessToken)
        {
            // Declared outside the try so that the fallback after it can read the status and body
            // of a non-200 reply.
            IRestResponse response = null;
            var responseData = new ResponseData<TimeZonesResponse>();
            try
            {
                response = await _timeZoneApi.GetTimeZonesAsync(accessToken);
                // Only exactly 200 counts as success. A 204 or any other 2xx status takes the
                // fallback path below.
                if (response.StatusCode == 200)
                {
                    // A body that deserialises to null, or a null TimeZones list, throws in the
                    // code below. That exception is caught and reported as UnableToConnect rather
                    // than as a bad reply.
                    var content = JsonConvert.DeserializeObject<TimeZoneList>(response.Content);
                    responseData.Content = new TimeZonesResponse
                    {
                        TimeZones = content.TimeZones.Select(x => {
                            // Example: a zone with key 3 and name "Europe/Paris" becomes Id "3"
                            // and Name "Europe/Paris".
                            return new GenericIdName
                            {
                                Id = x.ZoneKey.ToString(),
                                Name = x.ZoneName
                            };
                        }).OrderBy(x => x.Name).ToList()
                    };
                    responseData.Status = ResponseStatus.Success;
                    return responseData;
                }
            }
            catch (Exception ex)
            {
                return ReturnErrorResponseData(responseData, ErrorCode.UnableToConnect);
            }

            // Reached only for a non-200 reply. An exception never gets here, because the catch
            // already returned, so response is always set at this point.
            var errorMessage = Helpers.GetBasicErrorCodes(response.StatusCode, response.Content);
            // Helpers.GetBasicErrorCodes chooses the error from the status code and body, so this
            // method does not fix the error code for a failed reply.
            return ReturnErrorResponseData(responseData, errorMessage);
        }

        /// <summary>
        /// Fetches GSM providers, with the same handling of 200, exceptions and the fallback path
        /// as GetTimeZones.
        /// </summary>
        public async Task<ResponseData<GsmProvidersResponse>> GetGsmProviders(string accessToken)
        {
            IRestResponse response = null;
            var responseData = new ResponseData<GsmProvidersResponse>();
            try
            {
                response = await _tcAccountApi.GetGsmProvidersAsync(accessToken);
                if (response.StatusCode == 200)
                {
                    // As in GetTimeZones, a null body or a null provider list throws here and ends
                    // as UnableToConnect.
                    var content = JsonConvert.DeserializeObject<GsmProviders>(response.Content);
                    responseData.Content = new GsmProvidersResponse
                    {
                        GsmProviders = content.gsmProviders.Select(x => {
                            // Both Id and Name come from the provider name, so a provider named
                            // "Alpha" gives Id "Alpha" and Name "Alpha". A null name throws on
                            // ToString and ends as UnableToConnect.
                            return new GenericIdName
                            {
                                Id = x.name.ToString(),
                                Name = x.name
                            };
                        }).OrderBy(x => x.Name).ToList()
                    };
                    responseData.Status = ResponseStatus.Success;
                    return responseData;
                }
            }
            catch (Exception ex)
            {
                return ReturnErrorResponseData(responseData, ErrorCode.UnableToConnect);
            }

            // Reached only for a non-200 reply, so response is always non-null here.
            var errorMessage = Helpers.GetBasicErrorCodes(response.StatusCode, response.Content);
            return ReturnErrorResponseData(responseData, errorMessage);
        }

        /// <summary>
        /// Creates the remote account and, only on success, logs in and saves the main contact,
        /// then returns the login content. The full-success path returns early; every other path
        /// ends at the single return at the bottom.
        /// </summary>
        public async Task<ResponseData<AuthenticationResponse>> RegisterSecuritySystem(RegisterSecuritySystemRequest request)
        {
            var responseData = new ResponseData<AuthenticationResponse>();
            IRestResponse response = null;
            try
            {
                // The phone sent with the account joins dial code and number with no separator, so
                // dial code "+44" and mobile "7700900123" become "+447700900123". The title is
                // cast by numeric value to the remote enum, so the remote value is the same number
                // as the local title.
                response = await _tcAccountApi.CreateAccountPartitionAsync(new CreateAccount
                {
                    email = request.Email,
                    firstname = request.FirstName,
                    genre = (global::Obdalia.Api.Models.Account.Enum.TcTitle)request.Title,
                    identificationCode = request.SystemId,
                    lastname = request.LastName,
                    locale = request.Language,
                    password = request.Password,
                    phone = $"{request.MobileDialCode}{request.Mobile}",
                    username = request.Username,
                    installerCompany = request.InstallerCompany,
                    installerEmail = request.InstallerEmail,
                    installerPhone = request.InstallerPhone
                });
                if (response.StatusCode == 200)
                {
                    responseData.Status = ResponseStatus.Success;
                    // If the 200 body is empty or is not a CodeMessage, deserialising or reading
                    // Code throws. The catch then reports UnableToConnect, even though the create
                    // call returned 200.
                    var code = JsonConvert.DeserializeObject<CodeMessage>(response.Content);
                    // A 200 reply still carries a body code, and only code 1 counts as success.
                    // Any other code turns the result into an error with the raw body as its
                    // message, and no login or contact saving follows.
                    if (code.Code != 1)
                    {
                    	responseData.Status = ResponseStatus.Error;
                		responseData.ErrorResponse = new List<ErrorResponse> { new ErrorResponse { Code = ErrorCode.CreateAccountWithoutSvResponse, Message = response.Content } };
                    }
                }
                else
                {
                	responseData.Status = ResponseStatus.Error;   
                	// Statuses such as 403 or 500 keep this bare Unknown entry, with no message,
                	// as the final result.
                	responseData.ErrorResponse = new List<ErrorResponse> { new ErrorResponse { Code = ErrorCode.Unknown} };
                }

                // Body codes for a 400 reply map as 1 to invalid system id, 2 and 3 to username or
                // email already used on the access portal, and 4 and 5 to too many matches; any
                // other code keeps the raw body in ErrorDescription.
                if (response.StatusCode == 400)
                {
                    // The 400 body is parsed the same way as the 200 body. A 400 reply that is
                    // empty or not JSON therefore throws and is reported as UnableToConnect
                    // instead of a registration error.
                    var content = JsonConvert.DeserializeObject<CodeMessage>(response.Content);
                	responseData.Status = ResponseStatus.Error;
                    switch (content.Code)
                    {
                        case 1:
                        {
                            responseData.ErrorResponse = new List<ErrorResponse> { new ErrorResponse { Code = ErrorCode.InvalidSystemId } };
                            break;
                        }
                        case 2:
                        {
                            responseData.ErrorResponse = new List<ErrorResponse> { new ErrorResponse { Code = ErrorCode.UsernameExistedOnAccessPortal } };
                            break;
                        }
                        case 3:{
                            responseData.ErrorResponse = new List<ErrorResponse> { new ErrorResponse { Code = ErrorCode.EmailExistedOnAccessPortal } };
                            break;
                        }
                        case 4: {
                            responseData.ErrorResponse = new List<ErrorResponse> { new ErrorResponse { Code = ErrorCode.TooManyEmailExistedOnAccessPortal } };
                            break;
                        }
                        case 5: {
                            responseData.ErrorResponse = new List<ErrorResponse> { new ErrorResponse { Code = ErrorCode.TooManyUsernameExistedOnAccessPortal } };
                            break;
                        }
                        default: {
                            responseData.ErrorResponse = new List<ErrorResponse> { new ErrorResponse { Code = ErrorCode.Unknown, Message = "Unknown Bad Request", ErrorDescription = response.Content } };
                            break;
                        }
                    }
                }

                if(response.StatusCode == 401)
                {
                	responseData.Status = ResponseStatus.Error;
                    responseData.ErrorResponse = new List<ErrorResponse> { new ErrorResponse { Code = ErrorCode.Unauthorised } };
                }
				
				// Registration is a success only when the create call returned 200 with body code
				// 1; the 400 and 401 branches above overwrite the generic Unknown error set for
				// any non-200 status, so their order matters. Only on success is a login attempted
				// with the same username and password.
				if(responseData.Status == ResponseStatus.Success)
				{
	                // request login with new username and password
	                var loginResponse = await _securityAuthorisationFacade.GetRefreshAndAccessTokensFromCredentials(new AuthorisationRequest
	                {
	                    UserName = request.Username,
	                    Password = request.Password
	                });
	
	                // On login success Content must be non-null, because SessionToken is read from
	                // it and used as the access token for both contact uploads. A null Content
	                // throws and ends as UnableToConnect.
	                if (loginResponse.Status == ResponseStatus.Success)
	                {
	                    var accessToken = loginResponse.Content.SessionToken;
	                    
	                    // save main contact    
	                    var contactsRequest = new PutContactsRequest();
	                    // Unlike the SaveContacts mapping, this contact also carries a landline
	                    // built from dial code, a space and number, so "+44" and "2079460000" give
	                    // "+44 2079460000". When both parts are empty, the landline is a single
	                    // space. It also keeps the full language value.
	                    contactsRequest.contacts = new List<Contact>()
	                    {
	                        new Contact
	                        {
	                        	// The acknowledgment code is sent only in this registration
	                        	// upload; SaveContacts never sets ackCode.
	                        	ackCode = request.AcknowledgmentCode,
	                            email = request.Email,
	                            firstName = request.FirstName,
	                            genre = 1,
	                            language = request.Language,
	                            lastName = request.LastName,
	                            mobile = $"{request.MobileDialCode}{request.Mobile}",
	                            order = 1,
	                            phone = $"{request.PhoneDialCode} {request.Phone}",
	                            premiseCode = request.PremiseNumber
	                        }
	                    };
	                    // The result of this direct contact upload is not checked, and
	                    // SaveContacts below sends the main contact again. Neither can make
	                    // registration fail, since the method returns the login content whatever
	                    // they return.
	                    await _contactsApi.PutContactsAsync(accessToken, true, contactsRequest);
	
	                    // Language.Substring(0, 2) keeps the first two characters, so "en-GB"
	                    // becomes "en". A null language, or one shorter than two characters,
	                    // throws; the catch then reports UnableToConnect after the account and
	                    // login have already succeeded.
	                    var saveContactsRequest = new SecurityAccountContactsModel
	                    {
	                        AccessToken = accessToken,
	                        LocationId = request.LocationId,
	                        MainContact = new SecurityAlertContactDetails
	                        {
	                            FirstName = request.FirstName,
	                            LastName = request.LastName,
	                            EmailAddress = request.Email,
	                            MobileDialCode = request.MobileDialCode,
	                            MobileNumber = request.Mobile,
	                            Language = request.Language.Substring(0,2),
	                            PremisesCode = request.PremiseNumber
	                        },
	                        SecondContact = new SecurityAlertContactDetails(),
	                        ThirdContact = new SecurityAlertContactDetails()
	                    };
	                    // The empty second and third details are passed to SaveContacts, so orders
	                    // 2 and 3 are deleted before its PUT whenever IsContactActivated is false
	                    // on them.
	                    await SaveContacts(saveContactsRequest);
						
	                    // On success the caller receives the login content directly and needs no
	                    // separate login.
	                    responseData.Content = loginResponse.Content;
	                    return responseData;
	                }

	                // If the account was created but the login failed, the status is an error even
	                // though the remote account already exists. The login response content is
	                // serialised into ErrorDescription to help diagnose it.
	                responseData.Status = ResponseStatus.Error;
	                responseData.ErrorResponse = new List<ErrorResponse>
	                {
	                    new ErrorResponse
	                    {
	                        Code = ErrorCode.Unknown,
	                        Message = "Login during security registration failed",
	                        ErrorDescription = JsonConvert.SerializeObject(loginResponse.Content)
	                    }
	                };
	            }
            }
            catch (Exception)
            {
            	// Any exception replaces the status and errors with a single UnableToConnect
            	// entry. This includes one raised after the account was created and the login
            	// succeeded.
            	responseData.Status = ResponseStatus.Error;
            	responseData.ErrorResponse = new List<ErrorResponse> { new ErrorResponse { Code = ErrorCode.UnableToConnect } };
            }

            // Reached for creation errors, a failed login and caught exceptions. This method never
            // sets Content on any of these paths.
            return responseData;
        }

        public async Task<ResponseBase> ChangePassword(UpdatePasswordRequest request)
        {
            IRestResponse response = null;
            ResponseBase responseBase = new ResponseBase();
            try
            {
                // The old and new passwords are passed straight through and no local policy check
                // runs, so policy failures come only from the service's 409 or 204.
                response = await _userApi.ChangePasswordAsync(
                    request.AccessToken,
                    request.OldPassword,
                    request.NewPassword);

                // Only 200 is success. A 204 from this call is treated as a failure below.
                if (response.StatusCode == 200)
                {
                    responseBase.Status= ResponseStatus.Success;
                    return responseBase;
                }

                // The service reports a password that breaks the policy either as 409 or as 204,
                // so both statuses must map to the policy error rather than success.
                if ((int)response.StatusCode == 409 || (int)response.StatusCode == 204)
                    //Cloud returns 204 if password policy not respected
                {
                    return ReturnErrorResponseData(responseBase, ErrorCode.PasswordPolicyNotRespected);
                }

                if ((int)response.StatusCode == 406)
                {
                    return ReturnErrorResponseData(responseBase, ErrorCode.TokenInvalid);
                }

                // Any status other than 200, 204, 406 and 409, for example 500, ends here as
                // UnableToConnect rather than Unknown.
                return ReturnErrorResponseData(responseBase, ErrorCode.UnableToConnect);
            }
            catch (Exception ex)
            {
                return ReturnErrorResponseData(responseBase, ErrorCode.UnableToConnect);
            }
        }

        /// <summary>
        /// Reads the stored alert contacts and places them in the model's three fixed slots
        /// according to their order value.
        /// </summary>
        public async Task<ResponseData<SecurityAccountContactsModel>> GetManageContactsViewModel(string accessToken)
        {
            IRestResponse response = null;
            var responseData = new ResponseData<SecurityAccountContactsModel>();
            try
            {
                response = await _contactsApi.GetContactsAsync(accessToken);

                if (response.StatusCode == 200)
                {
                    // An empty body gives a null result, and reading its contacts then throws,
                    // which ends as UnableToConnect.
                    var content = JsonConvert.DeserializeObject<global::Obdalia.Api.Models.Contacts.Response.GetContactsResponse>(response.Content);
                    // Contacts are matched by their order value 1 to 3. If several share an order,
                    // the first one wins.
                    responseData.Content = new SecurityAccountContactsModel
                    {
                    };
                    
                    // When contacts is null, MainContact, SecondContact and ThirdContact all stay
                    // unset, unlike the 204 branch, which fills all three with empty details.
                    if(content.contacts != null)
                    {
	                    var firstContact = content.contacts.FirstOrDefault(x => x.order == 1);
	                    // A missing main contact leaves MainContact null, while missing second and
	                    // third contacts get empty details. Callers must therefore handle a null
	                    // MainContact.
	                    if (firstContact != null)
	                    {
	                    	// Spaces are stripped from the stored mobile and MobileDialCode is
	                    	// left empty, because the dial code was concatenated into the number
	                    	// on save. A null mobile throws here and is reported as
	                    	// UnableToConnect.
	                    	var mobile = firstContact.mobile.Trim().Replace(" ", string.Empty);
	                        // Title is the enum member name for the stored genre. A genre value
	                        // with no matching member gives the number itself as text.
	                        responseData.Content.MainContact = new SecurityAlertContactDetails
	                        {
	                            FirstName = firstContact.firstName,
	                            LastName = firstContact.lastName,
	                            MobileDialCode = "",
	                            MobileNumber = mobile,
	                            PremisesCode = firstContact.premiseCode,
	                            Title = ((global::Obdalia.Api.Models.Account.Enum.TcTitle)firstContact.genre).ToString(),
	                            EmailAddress = firstContact.email,
	                            IsContactActivated = true,
	                            Language = firstContact.language,
	                            AcknowledgementCode = firstContact.ackCode
	                        };
	                    }
	
	                    var secondContact = content.contacts.FirstOrDefault(x => x.order == 2);
	                    if (secondContact != null)
	                    {
	                    	// As for the main contact, spaces anywhere in the number are removed,
	                    	// so " +33 6 12 34 56 78 " becomes "+33612345678". A null mobile on
	                    	// the second contact also throws and fails the whole read.
	                    	var mobile = secondContact.mobile.Trim().Replace(" ", string.Empty);
	                        // The second and third contacts get no premises code or
	                        // acknowledgement code; only the main contact carries those.
	                        responseData.Content.SecondContact = new SecurityAlertContactDetails
	                        {
	                            FirstName = secondContact.firstName,
	                            LastName = secondContact.lastName,
	                            MobileDialCode = "",
	                            MobileNumber = mobile,
	                            Title = ((global::Obdalia.Api.Models.Account.Enum.TcTitle)secondContact.genre).ToString(),
	                            EmailAddress = secondContact.email,
	                            IsContactActivated = true,
	                            Language = secondContact.language
	                        };
	                    }
	                    else
	                    {
	                        responseData.Content.SecondContact = new SecurityAlertContactDetails();
	                    }
	
	                    var thirdContact = content.contacts.FirstOrDefault(x => x.order == 3);
	                    if (thirdContact != null)
	                    {
	                    	var mobile = thirdContact.mobile.Trim().Replace(" ", string.Empty);
	                        responseData.Content.ThirdContact = new SecurityAlertContactDetails
	                        {
	                            FirstName = thirdContact.firstName,
	                            LastName = thirdContact.lastName,
	                            MobileDialCode = "",
	                            MobileNumber = mobile,
	                            Title = ((global::Obdalia.Api.Models.Account.Enum.TcTitle)thirdContact.genre).ToString(),
	                            EmailAddress = thirdContact.email,
	                            IsContactActivated = true,
	                            Language = thirdContact.language
	                        };
	                    }
	                    else
	                    {
	                        responseData.Content.ThirdContact = new SecurityAlertContactDetails();
	                    }
                    }

                    // Success is reported whether or not any contact was found.
                    responseData.Status = ResponseStatus.Success;
                    return responseData;
                }
                // The service signals "no contacts" with 204. It is treated as success with three
                // empty contacts, so callers never see a null contact in this case.
                if ((int)response.StatusCode == 204) // No contacts
                {
                    responseData.Content = new SecurityAccountContactsModel
                    {
                        MainContact = new SecurityAlertContactDetails(),
                        SecondContact = new SecurityAlertContactDetails(),
                        ThirdContact = new SecurityAlertContactDetails()
                    };
                    responseData.Status = ResponseStatus.Success;
                    return responseData;
                }
                if ((int)response.StatusCode == 406)
                {
                    return ReturnErrorResponseData(responseData, ErrorCode.TokenInvalid);
                }

                // Statuses other than 200, 204 and 406, such as 500, give Unknown here.
                return ReturnErrorResponseData(responseData, ErrorCode.Unknown);
            }
            catch (Exception ex)
            {
                return ReturnErrorResponseData(responseData, ErrorCode.UnableToConnect);
            }
        }

        /// <summary>
        /// Rebuilds the full contact set. Inactive or missing optional contacts are deleted first,
        /// then the remaining contacts go in one PUT whose status alone decides the result.
        /// </summary>
        public async Task<ResponseBase> SaveContacts(SecurityAccountContactsModel request)
        {
            IRestResponse response = null;
            ResponseBase responseBase = new ResponseBase();
            try
            {
                // The list starts empty, so a request with no main contact and only inactive
                // optional contacts sends an empty contact list in the PUT.
                var contactsRequest = new PutContactsRequest();
                contactsRequest.contacts = new List<Contact>();

                // A null MainContact adds nothing and triggers no delete, so the stored order 1
                // contact is left to whatever the PUT with true does.
                if (request.MainContact != null)
                {
                    // The main contact is always sent as genre 1 and carries the premises code.
                    // The mobile joins dial code and number, so "+44" and "7700900123" are sent as
                    // "+447700900123"; GetManageContactsViewModel later returns this form with an
                    // empty dial code.
                    contactsRequest.contacts.Add(new Contact
                    {
                        email = request.MainContact.EmailAddress,
                        firstName = request.MainContact.FirstName,
                        genre = 1,
                        language = request.MainContact.Language,
                        lastName = request.MainContact.LastName,
                        mobile = $"{request.MainContact.MobileDialCode}{request.MainContact.MobileNumber}",
                        order = 1,
                        premiseCode = request.MainContact.PremisesCode
                    });
                }

                // Example: if second and third are both activated, orders 1, 2 and 3 are sent with
                // no deletes. If the second is inactive and the third activated, order 2 is
                // deleted, then order 3, and only order 1 is sent.
                if (request.SecondContact != null)
                {
                    // IsContactActivated decides between sending and deleting. A filled-in but
                    // inactive second contact is removed from the service, not just left out of
                    // the PUT.
                    if (request.SecondContact.IsContactActivated)
                    {
                        // Optional contacts carry no genre and no premises code, so those fields
                        // keep the Contact defaults.
                        contactsRequest.contacts.Add(new Contact
                        {
                            email = request.SecondContact.EmailAddress,
                            firstName = request.SecondContact.FirstName,
                            language = request.SecondContact.Language,
                            lastName = request.SecondContact.LastName,
                            mobile = $"{request.SecondContact.MobileDialCode}{request.SecondContact.MobileNumber}",
                            order = 2
                        });
                    }
                    else
                    {
                        // Inactive or absent optional contacts are deleted one by one before the
                        // PUT. The results of these deletes are ignored, so a failed delete can
                        // leave an old contact in place while the method still reports the PUT
                        // outcome.
                        await _contactsApi.DeleteContactAsync(request.AccessToken, "2");
                    }
                }
                else
                {
                    await _contactsApi.DeleteContactAsync(request.AccessToken, "2");
                }

                if (request.ThirdContact != null)
                {
                    // A third contact is kept only while the second is also activated, so order 3
                    // is never stored without order 2. An activated third contact with an inactive
                    // second is deleted.
                    if (request.ThirdContact.IsContactActivated && request.SecondContact != null && request.SecondContact.IsContactActivated)
                    {
                        contactsRequest.contacts.Add(new Contact
                        {
                            email = request.ThirdContact.EmailAddress,
                            firstName = request.ThirdContact.FirstName,
                            language = request.ThirdContact.Language,
                            lastName = request.ThirdContact.LastName,
                            mobile = $"{request.ThirdContact.MobileDialCode}{request.ThirdContact.MobileNumber}",
                            order = 3
                        });
                    }
                    else
                    {
                        // Order 3 is deleted whenever it is not sent. This includes the case where
                        // the third contact is activated but the second is inactive or null.
                        await _contactsApi.DeleteContactAsync(request.AccessToken, "3");
                    }
                }
                else
                {
                    await _contactsApi.DeleteContactAsync(request.AccessToken, "3");
                }

                // The deletes above have already run at this point, so a failing PUT still leaves
                // orders 2 and 3 removed.
                response = await _contactsApi.PutContactsAsync(request.AccessToken, true, contactsRequest);

                if (response.StatusCode == 200)
                {
                    responseBase.Status = ResponseStatus.Success;
                    return responseBase;
                }

                if ((int)response.StatusCode == 406)
                {
                    return ReturnErrorResponseData(responseBase, ErrorCode.TokenInvalid);
                }

                // A 409 maps to MobileNumber only when the body is exactly "mobile". Any other 409
                // body falls through to Unknown.
                if ((int)response.StatusCode == 409)// mobile number in use
                {
                    if(response.Content == "mobile")
                    {
                        return ReturnErrorResponseData(responseBase, ErrorCode.MobileNumber);
                    }
                }

                // Reached for any other status, and for a 409 whose body is not exactly "mobile",
                // for example "Mobile" or " mobile", because string equality here is ordinal and
                // case-sensitive.
                return ReturnErrorResponseData(responseBase, ErrorCode.Unknown);
            }
            catch (Exception ex)
            {
                return ReturnErrorResponseData(responseBase, ErrorCode.UnableToConnect);
            }
        }

        /// <summary>
        /// Asks the service to send a password-reset verification code for a username. No access
        /// token is involved, and 400, 403 and 404 each map to their own error.
        /// </summary>
        public async Task<ResponseBase> RequestVerificationCodeForPasswordReset(RequestVerificationCodeRequest request)
        {
            IRestResponse response = null;
            ResponseBase responseBase = new ResponseBase();
            try
            {
                response = await _userApi.RequestVerificationCodeAsync(request.Username);

                if (response.StatusCode == 200)
                {
                    responseBase.Status= ResponseStatus.Success;
                    return responseBase;
                }

                if ((int)response.StatusCode == 400)
                {
                    // restricted username
                    return ReturnErrorResponseData(responseBase, ErrorCode.CantResetPasswordOnRestrictedAccount);
                }

                if ((int)response.StatusCode == 403)
                {
                    // blocked username
                    return ReturnErrorResponseData(responseBase, ErrorCode.CantResetPasswordOnBlockedAccount);
                }

                if ((int)response.StatusCode == 404)
                {
                    // user not found
                    return ReturnErrorResponseData(responseBase, ErrorCode.UsernameDoesntExist);
                }

                // Any status outside 200, 400, 403 and 404 gives Unknown.
                return ReturnErrorResponseData(responseBase, ErrorCode.Unknown);
            }
            catch (Exception ex)
            {
                return ReturnErrorResponseData(responseBase, ErrorCode.UnableToConnect);
            }
        }

        /// <summary>
        /// Completes a reset by passing the username, verification code and new password to the
        /// service unchanged.
        /// </summary>
        public async Task<ResponseBase> ResetPassword(ResetPasswordRequest request)
        {
            IRestResponse response = null;
            ResponseBase responseBase = new ResponseBase();
            try
            {
                response = await _userApi.ResetPasswordAsync(request.Username, request.VerificationCode, request.NewPassword);

                if (response.StatusCode == 200)
                {
                    responseBase.Status= ResponseStatus.Success;
                    return responseBase;
                }

                if ((int)response.StatusCode == 400)
                {
                    // error while resetting password
                    return ReturnErrorResponseData(responseBase, ErrorCode.ErrorOccuredWhenResettingPassword);
                }

                if ((int)response.StatusCode == 403)
                {
                    // blocked username
                    return ReturnErrorResponseData(responseBase, ErrorCode.CantResetPasswordOnBlockedAccount);
                }

                // A 404 is not mapped here, unlike in the verification code request, so a 404
                // gives Unknown rather than UsernameDoesntExist.
                return ReturnErrorResponseData(responseBase, ErrorCode.Unknown);
            }
            catch (Exception ex)
            {
                return ReturnErrorResponseData(responseBase, ErrorCode.UnableToConnect);
            }
        }

        /// <summary>
        /// Asks the service to recover the username for an email address. Only status 200 counts as
        /// success.
        /// </summary>
        public async Task<ResponseBase> ForgotUsername(ForgotUsernameRequest request)
        {
            IRestResponse response = null;
            ResponseBase responseBase = new ResponseBase();
            try
            {
                response = await _userApi.ForgotUsernameAsync(request.EmailAddress);

                if (response.StatusCode == 200)
                {
                    responseBase.Status = ResponseStatus.Success;
                    return responseBase;
                }
                // Only body codes 9 and 11 on a 404 get specific errors. Other codes and statuses
                // become Unknown, and a null body makes r null and is reported as UnableToConnect.
                if ((int)response.StatusCode == 404)
                {
                    var r = JsonConvert.DeserializeObject<CodeMessage>(response.Content);
                    switch (r.Code)
                    {
                        case 9:
                            {
                                return ReturnErrorResponseData(responseBase, ErrorCode.UsernameNotFoundByEmailsForRetrieval);
                            }
                        case 11:
                            {
                                return ReturnErrorResponseData(responseBase, ErrorCode.UsernameDoesntExist);
                            }

                    }
                }

                // Example: a 404 whose body code is 5 and a 500 both end here as Unknown.
                return ReturnErrorResponseData(responseBase, ErrorCode.Unknown);
            }
            catch (Exception ex)
            {
                return ReturnErrorResponseData(responseBase, ErrorCode.UnableToConnect);
            }
        }

        /* retrieves the security account summary from user accessToken */
        public async Task<ResponseData<SecurityAccountResponse>> GetSecurityAccount(string accessToken)
        {
            // When the account call returns 200, this method makes a second remote request through
            // SetSmsNotifications, which uses the same _accountApi client.
            IRestResponse response = null;
            var responseData = new ResponseData<SecurityAccountResponse>();
            try
            {
                response = await _accountApi.GetAccountAsync(accessToken);
                if (response.StatusCode == 200)
                {
                    // Field names differ between the remote account and the response: PhoneMobile
                    // becomes PhoneNumber, and IdentificationCode becomes SystemID.
                    var content = JsonConvert.DeserializeObject<global::Obdalia.Api.Models.Authorisation.Response.Account>(response.Content);
                    responseData.Content = new SecurityAccountResponse
                    {
                        FirstName = content.FirstName,
                        LastName = content.LastName,
                        EmailAddress = content.Email,
                        PhoneNumber = content.PhoneMobile,
                        SystemID = content.IdentificationCode,
                        Code = content.Code,
                        IsSmsActivated = false
                    };
                    // SMS state is probed by sending the literal activation code "check". Only the
                    // already-active error (body code 4) marks SMS as activated. Every other
                    // outcome, including success or a network failure, leaves IsSmsActivated false
                    // and does not fail the account call.
                    var checkResult = await SetSmsNotifications(accessToken, "check");
                    // ErrorResponse[0] relies on ReturnErrorResponseData always filling at least
                    // one entry for an error status.
                    if(checkResult.Status == ResponseStatus.Error && checkResult.ErrorResponse[0].Code == ErrorCode.SmsCodeAlreadyActiveError){
                    	responseData.Content.IsSmsActivated = true;
                    }
                    responseData.Status = ResponseStatus.Success;
                    return responseData;
                }
                
                if ((int)response.StatusCode == 406)
                {
                    return ReturnErrorResponseData(responseData, ErrorCode.TokenInvalid);
                }
                // Unlike GetManageContactsViewModel, an unmapped status such as 500 gives
                // UnableToConnect here, not Unknown.
                return ReturnErrorResponseData(responseData, ErrorCode.UnableToConnect);
            }
            catch (Exception ex)
            {
                return ReturnErrorResponseData(responseData, ErrorCode.UnableToConnect);
            }
        }

        /// <summary>
        /// Sends an SMS activation code for the account. Body codes 1 to 4 on a 400 map to specific
        /// SMS errors, and GetSecurityAccount reads code 4 in its probe.
        /// </summary>
        public async Task<ResponseBase> SetSmsNotifications(string accessToken, string activationCode)
        {
            IRestResponse response = null;
            ResponseBase responseBase = new ResponseBase();
            try
            {
                // The activation code is forwarded unchanged, including the literal "check" sent
                // by GetSecurityAccount.
                response = await _accountApi.SetSmsNotifcations(accessToken, activationCode);

                if (response.StatusCode == 200)
                {
                    responseBase.Status = ResponseStatus.Success;
                    return responseBase;
                }

                // A 400 whose body code is not between 1 and 4 falls through the switch to the 406
                // check and ends as Unknown.
                if ((int)response.StatusCode == 400)
                {
                    // A 400 with an empty body gives null content, and reading Code then throws,
                    // so it is reported as UnableToConnect rather than Unknown.
                    var content = JsonConvert.DeserializeObject<CodeMessage>(response.Content);
                    switch (content.Code)
                    {
                        case 1:
                            {
                                return ReturnErrorResponseData(responseBase, ErrorCode.SmsCodeDoesntExist);
                            }
                        case 2:
                            {
                                return ReturnErrorResponseData(responseBase, ErrorCode.SmsCodeIsExpired);
                            }
                        case 3:
                            {
                                return ReturnErrorResponseData(responseBase, ErrorCode.SmsSubscriptionUnavailable);
                            }
                        case 4:
                            {
                                return ReturnErrorResponseData(responseBase, ErrorCode.SmsCodeAlreadyActiveError);
                            }
                    }
                }

                if ((int)response.StatusCode == 406)
                {
                    return ReturnErrorResponseData(responseBase, ErrorCode.TokenInvalid);
                }

                // Example: a 400 with body code 7, or a 500, ends here as Unknown.
                return ReturnErrorResponseData(responseBase, ErrorCode.Unknown);
            }
            catch (Exception ex)
            {
                return ReturnErrorResponseData(responseBase, ErrorCode.UnableToConnect);
            }
        }
    }
}
