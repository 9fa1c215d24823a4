// Stand-in for MvvmCross.Core.Views (MvvmCross 5): views, the view presenter a platform implements and the view
// dispatcher that hands view model requests and presentation hints to it.
using System;
using MvvmCross.Core.ViewModels;
using MvvmCross.Platform.Core;
using MvvmCross.Platform.Platform;

namespace MvvmCross.Core.Views
{
    /// <summary>
    /// A view showing a view model.
    /// </summary>
    public interface IMvxView : IMvxDataConsumer
    {
        IMvxViewModel ViewModel { get; set; }
    }

    public interface IMvxViewPresenter
    {
        void Show(MvxViewModelRequest request);
        void ChangePresentation(MvxPresentationHint hint);
        void Close(IMvxViewModel viewModel);
    }

    /// <summary>
    /// A close hint closes its view model; other hints are ignored unless a platform presenter handles them.
    /// </summary>
    public abstract class MvxViewPresenter : IMvxViewPresenter
    {
        public abstract void Show(MvxViewModelRequest request);

        public virtual void ChangePresentation(MvxPresentationHint hint)
        {
            if (hint is MvxClosePresentationHint closeHint)
                Close(closeHint.ViewModelToClose);
            else
                MvxTrace.Warning("Hint ignored {0}", hint.GetType().Name);
        }

        public abstract void Close(IMvxViewModel viewModel);
    }

    public interface IMvxViewDispatcher : IMvxMainThreadDispatcher
    {
        bool ShowViewModel(MvxViewModelRequest request);
        bool ChangePresentation(MvxPresentationHint hint);
    }

    /// <summary>
    /// The calling thread is taken as the main thread: requests run at once.
    /// </summary>
    public class MvxViewDispatcher : IMvxViewDispatcher
    {
        private readonly IMvxViewPresenter _presenter;

        public MvxViewDispatcher(IMvxViewPresenter presenter)
        {
            _presenter = presenter;
        }

        public bool RequestMainThreadAction(Action action, bool maskExceptions = true)
        {
            if (!maskExceptions)
            {
                action();
                return true;
            }
            try
            {
                action();
            }
            catch (Exception exception)
            {
                MvxTrace.Error("Exception masked {0}", exception);
            }
            return true;
        }

        public bool ShowViewModel(MvxViewModelRequest request) => RequestMainThreadAction(() => _presenter.Show(request), false);

        public bool ChangePresentation(MvxPresentationHint hint) => RequestMainThreadAction(() => _presenter.ChangePresentation(hint), false);
    }
}
