/*
 * Reads, accepts and deletes the licence agreement for an EulaRequest. Accepting answers with a
 * RefreshAuthorisationResponse rather than a bare result, and deleting wraps a ResponseBase in
 * ResponseData.
 */
using System.Threading.Tasks;
using Honeywell.DataServices.Common.Facades.Models;
using Lantalia.DataServices.Facades.Models;
using Lantalia.DataServices.Facades.Models.RequestResponses.Shared;

namespace Lantalia.DataServices.Facades.Interfaces
{
    public interface IEulaFacade
    {
        Task<ResponseData<Eula>> GetEula(EulaRequest eulaRequest);

        Task<ResponseData<RefreshAuthorisationResponse>> AcceptEula(EulaRequest eulaRequest);

        Task<ResponseData<ResponseBase>> DeleteEula(EulaRequest eulaRequest);
    }
}
