using System.Threading.Tasks;
using Honeywell.DataServices.Common.Facades.Models;
using Lantalia.DataServices.Facades.Models.RequestResponses.Shared;

namespace Lantalia.DataServices.Facades.Interfaces
{
    /// <summary>
    /// Sign-in to the heating account: tokens from credentials, and renewal of the access token.
    /// </summary>
    public interface IAuthorisationFacade
    {
        Task<ResponseData<AuthorisationResponse>> GetRefreshAndAccessTokensFromCredentials(string username, string password);

        Task<ResponseData<RefreshAuthorisationResponse>> RefreshAccessToken(string refreshToken);
    }
}
