/*
 * Answers account operations from an injected demo service instead of a remote backend. Every
 * method builds a response whose status is Ok, waits 250 ms, and returns it, so callers never see
 * a failure status from this class. The location and user-detail updates are passed to the demo
 * service, and the user-info and account-info reads take their values from that same service. That
 * service is therefore the only state shared between calls. The password, registration and
 * activation-email operations do nothing besides the delay.
 */
using System;
using Honeywell.DataServices.Common.Facades.Models;
using Lantalia.DataServices.Facades.Interfaces;
using Lantalia.DataServices.Facades.Models.RequestResponses.App;
using Lantalia.DataServices.Facades.Models.RequestResponses.Shared;
using Lantalia.DataServices.Facades.Models.RequestResponses.Web;
using System.Threading.Tasks;

namespace Lantalia.DataServices.Facades.Demo.AppFacade
{
    /// <summary>
    /// The primary-constructor parameter is stored once in the field below, and every method that
    /// reads or changes user data goes through it.
    /// </summary>
    public class AccountFacade(IDemoService demoService) : IAccountFacade
    {
        private readonly IDemoService _demoService = demoService;

        /// <summary>
        /// A null request throws NullReferenceException before any delay, because the id is read in
        /// the synchronous part of the method.
        /// </summary>
        public async Task<ResponseBase> UpdatePrincipalLocation(UpdatePrincipalLocationRequest updatePrincipalLocationRequest)
        {
            // This runs before the first await, so the location is already handed to the demo
            // service when the caller receives the task.
            _demoService.SetPrincipleLocation(updatePrincipalLocationRequest.PrincipalLocationId);
            var responseData = new ResponseBase
            {
                Status = ResponseStatus.Ok,
            };
            await Task.Delay(250); // Simulate network latency
            return responseData;
        }

        /// <summary>
        /// The request is never read, so any input, including null, yields Ok.
        /// </summary>
        public async Task<ResponseBase> ResetPassword(ResetPasswordRequest resetPasswordRequest)
        {
            var responseData = new ResponseBase
            {
                Status = ResponseStatus.Ok,
            };
            await Task.Delay(250); // Simulate network latency
            return responseData;
        }

        /// <summary>
        /// The request is ignored in the same way as in ResetPassword.
        /// </summary>
        public async Task<ResponseBase> GeneratePasswordReset(GeneratePasswordResetRequest request)
        {
            var responseData = new ResponseBase
            {
                Status = ResponseStatus.Ok,
            };
            await Task.Delay(250); // Simulate network latency
            return responseData;
        }

        /// <summary>
        /// The key is not examined: any value, even null or empty, returns the same fixed username.
        /// </summary>
        public async Task<ResponseData<GetUserInfoByPasswordResetKeyResponse>> GetUserInformationByPasswordResetKey(string passwordResetKey)
        {
            var responseData = new ResponseData<GetUserInfoByPasswordResetKeyResponse>
            {
                Status = ResponseStatus.Ok,
                Content = new()
                {
                    Username = "demo.user@example.com"
                }
            };
            await Task.Delay(250); // Simulate network latency
            return responseData;
        }

        /// <summary>
        /// This mapping is identical to both GetUserInformation overloads. A change to which fields
        /// are copied from the demo service must be repeated in all three places.
        /// </summary>
        public async Task<ResponseData<GetUserInfoResponse>> GetUserInformationFromAccesssToken(GetUserInfoRequest getUserInfoRequest)
        {
            var userData = _demoService.GetUserInfo();

            var responseData = new ResponseData<GetUserInfoResponse>
            {
                Status = ResponseStatus.Ok,
                Content = new()
                {
                    UserId = userData.UserId,
                    Username = userData.Username,
                    FirstName = userData.FirstName,
                    LastName = userData.LastName,
                    StreetAddress = userData.StreetAddress,
                    City = userData.City,
                    Postcode = userData.Postcode,
                    CountryId = userData.CountryId,
                    UserLanguage = userData.UserLanguage
                }
            };
            await Task.Delay(250); // Simulate network latency
            return responseData;
        }

        /// <summary>
        /// The newAccessTokenRequired flag and the request are both ignored; the result depends
        /// only on the demo service.
        /// </summary>
        public async Task<ResponseData<GetUserInfoResponse>> GetUserInformation(GetUserInfoRequest getUserInfoRequest, bool newAccessTokenRequired = false)
        {
            var userData = _demoService.GetUserInfo();

            var responseData = new ResponseData<GetUserInfoResponse>
            {
                Status = ResponseStatus.Ok,
                Content = new()
                {
                    UserId = userData.UserId,
                    Username = userData.Username,
                    FirstName = userData.FirstName,
                    LastName = userData.LastName,
                    StreetAddress = userData.StreetAddress,
                    City = userData.City,
                    Postcode = userData.Postcode,
                    CountryId = userData.CountryId,
                    UserLanguage = userData.UserLanguage
                }
            };
            await Task.Delay(250); // Simulate network latency
            return responseData;
        }

        /// <summary>
        /// Neither the old nor the new password is checked; the result is always Ok.
        /// </summary>
        public async Task<ResponseBase> ChangePassword(UpdatePasswordRequest updatePasswordRequest)
        {
            var responseData = new ResponseBase
            {
                Status = ResponseStatus.Ok,
            };
            await Task.Delay(250); // Simulate network latency
            return responseData;
        }

        public async Task<ResponseBase> UpdateUserInformation(UpdateUserInfoRequest updateUserInfoRequest)
        {
            // The argument itself is not forwarded. A fresh request is built carrying only these
            // eight properties, so anything else set on the caller's object does not reach the
            // demo service.
            _demoService.UpdateUserInfo(new UpdateUserInfoRequest
            {
                City = updateUserInfoRequest.City,
                Country = updateUserInfoRequest.Country,
                Firstname = updateUserInfoRequest.Firstname,
                Lastname = updateUserInfoRequest.Lastname,
                StreetAddress = updateUserInfoRequest.StreetAddress,
                UserLanguage = updateUserInfoRequest.UserLanguage,
                Email = updateUserInfoRequest.Email,
                Postcode = updateUserInfoRequest.Postcode
            });
            var responseData = new ResponseBase
            {
                Status = ResponseStatus.Ok,
            };
            await Task.Delay(250); // Simulate network latency
            return responseData;
        }

        /// <summary>
        /// Registration succeeds for any request, including duplicates, because nothing is stored
        /// or compared.
        /// </summary>
        public async Task<ResponseBase> RegisterNewUser(NewUserAccountRequest newUserAccountRequest)
        {
            var responseData = new ResponseBase
            {
                Status = ResponseStatus.Ok,
            };
            await Task.Delay(250); // Simulate network latency
            return responseData;
        }

        /// <summary>
        /// The request is unused, and no email step exists here beyond the delay.
        /// </summary>
        public async Task<ResponseBase> ResendActivationEmail(ResendActivationEmailRequest request)
        {
            var responseData = new ResponseBase
            {
                Status = ResponseStatus.Ok,
            };
            await Task.Delay(250); // Simulate network latency
            return responseData;
        }

        /// <summary>
        /// The flag is dropped before delegating.
        /// </summary>
        public async Task<ResponseData<AccountInformationResponse>> GetAccountInformation(AccountInformationRequest request, bool newAccessTokenRequired = false)
        {
            // This does not recurse. With one argument, C# prefers the overload that needs no
            // omitted optional parameters, so the call binds to the single-parameter
            // GetAccountInformation below. The total delay therefore stays at one 250 ms wait.
            return await GetAccountInformation(request);
        }

        /// <summary>
        /// This is the flag-free overload; its body matches the two other user-info methods.
        /// </summary>
        public async Task<ResponseData<GetUserInfoResponse>> GetUserInformation(GetUserInfoRequest getUserInfoRequest)
        {
            var userData = _demoService.GetUserInfo();

            var responseData = new ResponseData<GetUserInfoResponse>
            {
                Status = ResponseStatus.Ok,
                Content = new()
                {
                    UserId = userData.UserId,
                    Username = userData.Username,
                    FirstName = userData.FirstName,
                    LastName = userData.LastName,
                    StreetAddress = userData.StreetAddress,
                    City = userData.City,
                    Postcode = userData.Postcode,
                    CountryId = userData.CountryId,
                    UserLanguage = userData.UserLanguage
                }
            };
            await Task.Delay(250); // Simulate network latency
            return responseData;
        }

        public async Task<ResponseData<AccountInformationResponse>> GetAccountInformation(AccountInformationRequest request)
        {
            // Only UserId is taken from the demo service's user record. Every other property of
            // the response content keeps its default value.
            var userData = _demoService.GetUserInfo();
            var responseData = new ResponseData<AccountInformationResponse>
            {
                Status = ResponseStatus.Ok,
                Content = new()
                {
                    UserId = userData.UserId,
                }
            };
            await Task.Delay(250); // Simulate network latency
            return responseData;
        }
    }
}
