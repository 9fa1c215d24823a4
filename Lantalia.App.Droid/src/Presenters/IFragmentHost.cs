using MvvmCross.Core.ViewModels;

namespace Lantalia.App.Droid.Presenters
{
    /// <summary>
    /// A view that shows and closes view models as fragments; AndroidFragmentPresenter asks the
    /// last registered host first.
    /// </summary>
    public interface IFragmentHost
    {
        bool Show(MvxViewModelRequest request);
        bool Close(IMvxViewModel viewModel);
    }
}
