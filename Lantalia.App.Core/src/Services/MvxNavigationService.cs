/*
 * Implements MvvmCross navigation by turning each request into an MvxViewModelRequest or a
 * presentation hint for the view dispatcher supplied at construction. All three Navigate overloads
 * lead to NavigateImpl, which traces the target type name before dispatching. Close sends a close
 * hint through ChangePresentation. Every method returns the dispatcher's boolean result unchanged.
 */
using System;
using MvvmCross.Core.Platform;
using MvvmCross.Core.ViewModels;
using MvvmCross.Core.Views;
using MvvmCross.Platform.Platform;

namespace Lantalia.App.Core.Services
{
    public class MvxNavigationService : IMvxNavigationService
    {
        readonly IMvxViewDispatcher _viewDispatcher;
        
        public MvxNavigationService(IMvxViewDispatcher viewDispatcher)
        {
            _viewDispatcher = viewDispatcher;
        }

        public bool Navigate<TViewModel>(object parameterValuesObject, IMvxBundle presentationBundle = null,
            MvxRequestedBy requestedBy = null)
            where TViewModel : IMvxViewModel
        {
            // The parameter object is flattened by ToSimplePropertyDictionary into a name-value
            // dictionary and wrapped in an MvxBundle for the target view model.
            return NavigateImpl(
                typeof(TViewModel),
                new MvxBundle(parameterValuesObject.ToSimplePropertyDictionary()),
                presentationBundle,
                requestedBy);
        }

        public bool Navigate<TViewModel>(IMvxBundle parameterBundle = null, IMvxBundle presentationBundle = null,
            MvxRequestedBy requestedBy = null)
            where TViewModel : IMvxViewModel
        {
            return NavigateImpl(typeof(TViewModel), parameterBundle, presentationBundle, requestedBy);
        }

        public bool Navigate(Type viewModelType, IMvxBundle parameterBundle = null, IMvxBundle presentationBundle = null,
            MvxRequestedBy requestedBy = null)
        {
            return NavigateImpl(viewModelType, parameterBundle, presentationBundle, requestedBy);
        }
        
        public bool Close(IMvxViewModel viewModel)
        {
            // Closing is a presentation change rather than a view model request. The presenter
            // behind the dispatcher decides how the view model is removed.
            return ChangePresentation(new MvxClosePresentationHint(viewModel));
        }

        private bool NavigateImpl(Type viewModelType, IMvxBundle parameterBundle, IMvxBundle presentationBundle,
            MvxRequestedBy requestedBy)
        {
            MvxTrace.Trace("Showing ViewModel {0}", viewModelType.Name);
         
            return _viewDispatcher.ShowViewModel(new MvxViewModelRequest(viewModelType, parameterBundle,
                presentationBundle, requestedBy));
        }

        private bool ChangePresentation(MvxPresentationHint hint)
        {
            MvxTrace.Trace("Requesting presentation change");
            return _viewDispatcher.ChangePresentation(hint);
        }
    }
}
