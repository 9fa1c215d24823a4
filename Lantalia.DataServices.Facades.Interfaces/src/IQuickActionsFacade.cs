/*
 * Puts a quick action for a location. The request type is keyed by system id, and the reply wraps
 * a CommTask.
 */
using System.Threading.Tasks;
using Honeywell.DataServices.Common.Facades.Models;
using Lantalia.DataServices.Facades.Models.Models;
using Lantalia.DataServices.Facades.Models.RequestResponses.App;

namespace Lantalia.DataServices.Facades.Interfaces
{
    public interface IQuickActionsFacade
    {
        Task<ResponseData<CommTask>> PutQuickActionByLocationId(QuickActionRequestPutBySystemId quickActionRequest);
    }
}
