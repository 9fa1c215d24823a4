/*
 * Answers authorisation calls locally without contacting any server. Each method waits a fixed
 * delay and then reports Success. Token retrieval returns whatever authentication the injected
 * demo service holds. Invalidation and session refresh ignore the access token and return a bare
 * success status.
 */
using System.Threading.Tasks;
using Honeywell.DataServices.Common.Facades.Models;
using Honeywell.DataServices.Tc.Facade.Models.Authorisation.Request;
using Honeywell.DataServices.Tc.Facade.Models.Authorisation.Response;
using Lantalia.DataServices.Facades.Interfaces;

namespace Honeywell.DataServices.Tc.FacadeDemo
{
    public class SecurityAuthorisationFacade : ISecurityAuthorisationFacade
    {
        /// <summary>
        /// Sole source of the authentication content returned by
        /// GetRefreshAndAccessTokensFromCredentials.
        /// </summary>
        private readonly ISecurityDemoService _demoService;

        public SecurityAuthorisationFacade(ISecurityDemoService demoService)
        {
            _demoService = demoService;
        }

        public async Task<ResponseData<AuthenticationResponse>> GetRefreshAndAccessTokensFromCredentials(AuthorisationRequest authorisationRequest)
        {
            ResponseData<AuthenticationResponse> responseData = new ResponseData<AuthenticationResponse>();
            responseData.Status = ResponseStatus.Success;
            responseData.Content = _demoService.GetAuthentication();

            // The content is fetched before the delay, so GetAuthentication runs at once and only
            // the reply is held back by one second.
            await Task.Delay(1000);

            return responseData;
        }

        public async Task<ResponseBase> InvalidateAuthorisation(string accessToken)
        {
            await Task.Delay(250);

            return new ResponseBase
            {
                Status= ResponseStatus.Success
            };
        }

        public async Task<ResponseBase> RefreshSession(string accessToken)
        {
            await Task.Delay(250);

            return new ResponseBase
            {
                Status = ResponseStatus.Success
            };
        }
    }
}
