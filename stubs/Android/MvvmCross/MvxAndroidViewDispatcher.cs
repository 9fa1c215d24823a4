// Stands in for MvvmCross 5's Android view dispatcher (MvvmCross.Droid.Views): work asked for on
// the UI thread runs at once; asked for from another thread (a timer, an awaited call that left
// the UI thread), it is posted to the UI thread, as the main looper runs it. The UI thread is the
// one that ran the setup (its synchronization context); without one, work runs where it is asked.
using System;
using System.Threading;
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Views;
using MvvmCross.Platform.Platform;

namespace MvvmCross.Droid.Views
{
    public class MvxAndroidViewDispatcher : IMvxViewDispatcher
    {
        readonly IMvxViewPresenter presenter;
        readonly SynchronizationContext uiThread = SynchronizationContext.Current;

        public MvxAndroidViewDispatcher(IMvxViewPresenter presenter) => this.presenter = presenter;

        public bool RequestMainThreadAction(Action action, bool maskExceptions = true)
        {
            if (uiThread == null || SynchronizationContext.Current == uiThread)
                Run(action, maskExceptions);
            else
                uiThread.Post(state => Run(action, maskExceptions), null);
            return true;
        }

        static void Run(Action action, bool maskExceptions)
        {
            if (!maskExceptions)
            {
                action();
                return;
            }
            try
            {
                action();
            }
            catch (Exception exception)
            {
                MvxTrace.Error("Exception masked {0}", exception);
            }
        }

        public bool ShowViewModel(MvxViewModelRequest request) => RequestMainThreadAction(() => presenter.Show(request), false);

        public bool ChangePresentation(MvxPresentationHint hint) => RequestMainThreadAction(() => presenter.ChangePresentation(hint), false);
    }
}
