/*
 * Declares one cancellable asynchronous operation that turns an app identifier and base URL
 * request into a status response.
 */
using Melralix.Status.Facade.Interfaces.Models;
using System.Threading;
using System.Threading.Tasks;

namespace Melralix.Status.Facade.Interfaces
{
    public interface IMelralixStatusFacade
    {
        Task<GetMelralixStatusResponse> GetMelralixStatus(GetMelralixStatusRequest request, CancellationToken cancellationToken = default);
    }
}
