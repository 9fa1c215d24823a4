using MvvmCross.Core.ViewModels;

namespace Lantalia.App.Core
{
    /// <summary>
    /// The app's view model locator: builds each view model through the IoC container and runs its
    /// Init and Start.
    /// </summary>
    public class SMViewModelLocator : MvxDefaultViewModelLocator
    {
    }
}
