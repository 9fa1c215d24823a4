/*
 * Runs an authorised REST call with the caller's access token and, if it comes back 401, refreshes
 * the tokens through the authorisation facade and runs it once more, telling the caller through a
 * ReauthenticationWrapper which of these paths was taken.
 */
using System;

namespace Lantalia.DataServices.Facades.Lantalia.AppFacade
{
    using System.Threading.Tasks;
    using Honeywell.DataServices.Common.Facades.Models;
    using RestSharp.Shim;
    using global::Lantalia.DataServices.Facades.Interfaces;

    /// <summary>
    /// Only the Reauthenticated result fills AccessToken and RefreshToken; Success and Failure
    /// leave them null.
    /// </summary>
    public class ReauthenticationWrapper
    {
        public IRestResponse Response { get; set; }
        public string AccessToken { get; set; }
        public string RefreshToken { get; set; }
        public ReauthenticationResult Result { get; set; }
    }
    public class ReAutheticationFacade : AppFacadeBase  
    {   

        protected readonly IAuthorisationFacade AuthorisationFacade;
        public ReAutheticationFacade(IAuthorisationFacade authorisationFacade, Melralix.Status.Facade.Interfaces.IMelralixStatusFacade melralixStatusFacade) : base(melralixStatusFacade)
        {
            AuthorisationFacade = authorisationFacade;
        }

        public async Task<ReauthenticationWrapper> Reauthenticator(Func<string, Task<IRestResponse>> restCall, string refreshToken, string accessToken)
        {
            // Without both tokens no call is made and a 401 response is made up, so callers handle
            // it like a rejected request.
            if (string.IsNullOrEmpty(accessToken) || string.IsNullOrEmpty(refreshToken))
            {
                return new ReauthenticationWrapper
                {
                    Result = ReauthenticationResult.Failure,
                    Response = new RestResponse { StatusCode = 401 }
                };
            }


            IRestResponse retrunedValue = await restCall(accessToken).ConfigureAwait(false);

            // Any status other than 401, including other errors, counts as Success; only 401
            // triggers a refresh.
            if (retrunedValue.StatusCode != (int)System.Net.HttpStatusCode.Unauthorized)
            {
                return new ReauthenticationWrapper
                {
                    Result = ReauthenticationResult.Success,
                    Response = retrunedValue
                };
            }

            ResponseData<global::Lantalia.DataServices.Facades.Models.RequestResponses.Shared.RefreshAuthorisationResponse> authResponse = await AuthorisationFacade.RefreshAccessToken(refreshToken).ConfigureAwait(false);

            if (authResponse.Status == ResponseStatus.Success)
            {
                // The retry is made once and its response is returned as Reauthenticated whatever
                // its status, even a second 401.
                retrunedValue = await restCall(authResponse.Content.AccessToken).ConfigureAwait(false);

                return new ReauthenticationWrapper
                {
                    AccessToken = authResponse.Content.AccessToken,
                    RefreshToken = authResponse.Content.RefreshToken,
                    Result = ReauthenticationResult.Reauthenticated,
                    Response = retrunedValue
                };
            }

            // A failed refresh is reported as the same made-up 401 as missing tokens, dropping the
            // original response.
            return new ReauthenticationWrapper
            {
                Result = ReauthenticationResult.Failure,
                Response = new RestResponse { StatusCode = 401 }
            };
        }
    }
}
