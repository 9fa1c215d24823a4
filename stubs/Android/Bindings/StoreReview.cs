// Stands in for the Plugin.StoreReview package: an app store is not rebuilt here, so no store
// page or review prompt is opened.
using System.Threading.Tasks;

namespace Plugin.StoreReview.Abstractions
{
    public interface IStoreReview
    {
        void OpenStoreReviewPage(string appId);
        Task RequestReview(bool testMode);
    }
}

namespace Plugin.StoreReview
{
    using Plugin.StoreReview.Abstractions;

    public static class CrossStoreReview
    {
        public static IStoreReview Current { get; } = new StoreReviewImplementation();

        class StoreReviewImplementation : IStoreReview
        {
            public void OpenStoreReviewPage(string appId)
            {
            }

            public Task RequestReview(bool testMode) => Task.CompletedTask;
        }
    }
}
