/*
 * Signs in to the security system from an AuthorisationRequest, answering with an
 * AuthenticationResponse, and invalidates a given access token. Unlike the heating sign-in, it
 * offers no token refresh.
 */
using System.Threading.Tasks;
using Honeywell.DataServices.Common.Facades.Models;
using Honeywell.DataServices.Tc.Facade.Models.Authorisation.Request;
using Honeywell.DataServices.Tc.Facade.Models.Authorisation.Response;

namespace Lantalia.DataServices.Facades.Interfaces
{
    public interface ISecurityAuthorisationFacade
    {
        Task<ResponseData<AuthenticationResponse>> GetRefreshAndAccessTokensFromCredentials(AuthorisationRequest authorisationRequest);

        Task<ResponseBase> InvalidateAuthorisation(string accessToken);
    }
}
