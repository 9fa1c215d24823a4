/*
 * Exposes one asynchronous call that updates a count of successfully completed processes.
 */
using System.Threading.Tasks;

namespace Lantalia.App.Core.Helpers
{
    public interface IStoreReviewHelper
    {
        Task UpdateSuccessProcessCompleteCount();
    }
}
