/*
 * Fetches, accepts and deletes a user's EULA record through the EULA API, wrapping each call in
 * the inherited Reauthenticator with the request's tokens. Fetching treats 200 as success and
 * deserializes the body into Eula, while accepting and deleting expect 201. Exceptions are
 * reported as AuthorisationApiError and other status codes go through Helpers.GetBasicErrorCodes.
 * All of these use the synchronous base helper, so no status-service result is attached.
 */
using Honeywell.DataServices.Common.Facades.Models;
using Newtonsoft.Json;
using RestSharp.Shim;
using System;
using System.Threading.Tasks;
using Lantalia.ApiWrapper;
using Lantalia.DataServices.Facades.Interfaces;
using Lantalia.DataServices.Facades.Models;
using Lantalia.DataServices.Facades.Models.RequestResponses.Shared;
using Lantalia.DataServices.Facades.Lantalia.AppFacade;
using RenleTec.WebApi.Models.EMEA.UserAccount.Requests;
using Melralix.Status.Facade.Interfaces;

namespace Lantalia.DataServices.Facades.Lantalia.AppFacade
{
    public class EulaFacade : ReAutheticationFacade, IEulaFacade
    {
        private readonly IEulaApi _eulaAccountApi;
        public EulaFacade(IEulaApi eulaAccountApi, IAuthorisationFacade authorisationFacade, IMelralixStatusFacade melralixStatusFacade) : base(authorisationFacade, melralixStatusFacade)
        {
            _eulaAccountApi = eulaAccountApi;
        }

        /// <summary>
        /// The request supplies UserId and both tokens for the reauthenticating call.
        /// </summary>
        public async Task<ResponseData<Eula>> GetEula(EulaRequest request)
        {
            IRestResponse result;
            var responseData = new ResponseData<Eula>();
            try
            {
                var reauthWrapper = await Reauthenticator(
                    accessToken => _eulaAccountApi.GetEulaAsync(accessToken, request.UserId), request.RefreshToken, request.AccessToken);
                result = reauthWrapper.Response;
                if (result.StatusCode == 200)
                {
                    // The body is deserialized straight into the Eula model with Newtonsoft; a
                    // malformed body throws and is caught as AuthorisationApiError.
                    responseData.Content = JsonConvert.DeserializeObject<Eula>(result.Content);
                    responseData.Status = ResponseStatus.Success;
                    return responseData;
                }
            }
            catch (Exception)
            {
                return ReturnErrorResponseData(responseData, ErrorCode.AuthorisationApiError);
            }
            // Reached only after a non-200 reply, so result is always assigned here.
            var errorCode = Helpers.GetBasicErrorCodes(result.StatusCode, result.Content);
            return ReturnErrorResponseData(responseData, errorCode);
        }

        public async Task<ResponseData<RefreshAuthorisationResponse>> AcceptEula(EulaRequest request)
        {
            IRestResponse result = null;
            var responseData = new ResponseData<RefreshAuthorisationResponse>();
            // The version is converted with Convert.ToInt64 before the try block, so a value it
            // cannot convert throws to the caller instead of producing an error response.
            var acceptEulaRequest = new AcceptEulaRequest()
            {
                EulaVersion = Convert.ToInt64(request.EulaVersion)
            };
            try
            {
                var reauthWrapper = await Reauthenticator(
                    accessToken => _eulaAccountApi.PostEulaAsync(accessToken, request.UserId, acceptEulaRequest), request.RefreshToken, request.AccessToken);
                result = reauthWrapper.Response;

                if(result.StatusCode == 201 && responseData.Status == ResponseStatus.Success)
                {
                    return responseData;
                }
            }
            catch (Exception)
            {
                return ReturnErrorResponseData(responseData, ErrorCode.AuthorisationApiError);
            }

            // Any reply that fails the success test falls through to the status-code mapping.
            return ReturnErrorResponseData(responseData, Helpers.GetBasicErrorCodes(result.StatusCode, result.Content));
        }

        public async Task<ResponseData<ResponseBase>> DeleteEula(EulaRequest request)
        {
            IRestResponse result = null;
            var responseData = new ResponseData<ResponseBase>();
            try
            {
                var reauthWrapper = await Reauthenticator(
                    accessToken => _eulaAccountApi.DeleteEulaAsync(accessToken, request.UserId), request.RefreshToken, request.AccessToken);
                result = reauthWrapper.Response;
                // Unlike GetEula, this method copies reauthenticated tokens into the response.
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
            catch (Exception)
            {
                // The exception itself is not passed on; only AuthorisationApiError is recorded.
                return ReturnErrorResponseData(responseData, ErrorCode.AuthorisationApiError);
            }
            var errorCode = Helpers.GetBasicErrorCodes(result.StatusCode, result.Content);
            return ReturnErrorResponseData(responseData, errorCode);
        }
    }
}
