/*
 * Gets and puts the security system status, reads the services for an access token and refreshes
 * the session. Only the status read takes a CancellationToken.
 */
using System.Threading;
using System.Threading.Tasks;
using Honeywell.DataServices.Common.Facades.Models;
using Honeywell.DataServices.Tc.Facade.Models.SecurityStatus.Request;
using Honeywell.DataServices.Tc.Facade.Models.SecurityStatus.Response;

namespace Lantalia.DataServices.Facades.Interfaces
{
    public interface ISecuritySystemStatusFacade
    {
        Task<ResponseData<SystemStatusResponse>> GetSecuritySystemStatus(SystemStatusRequest systemStatusRequest, CancellationToken token);

        Task<ResponseBase> PutSecuritySystemStatus(SystemStatusRequest systemStatusRequest);

        /// <summary>
        /// Defaults are cached true and refreshCall false. RefreshSession answers with the same
        /// ServicesResponse.
        /// </summary>
        Task<ResponseData<ServicesResponse>> GetServices(string accessToken, bool cached = true, bool refreshCall = false);

        Task<ResponseData<ServicesResponse>> RefreshSession(string accessToken);
    }
}
