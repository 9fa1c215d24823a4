/*
 * Shows a no-connection error screen while this view model is visible, but only when an
 * IIsAndroidService registration can be resolved. While visible, it holds one messenger
 * subscription to NoNetworkConnectionMessage that runs on the main thread, and hiding releases it.
 * Flags on ErrorGlobalNoInternetConnectionViewModel record both a pending show and a show in
 * progress, so a later visibility change can show a deferred error and a second copy is not shown.
 */
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using Lantalia.App.Core.Helpers;
using Lantalia.App.Core.Messages;
using Lantalia.App.Core.Services;

namespace Lantalia.App.Core.ViewModels
{
    public class BaseWeatherViewModel : BaseViewModel, IVisibleAwareViewModel
    {
        private MvxSubscriptionToken _connectionToken;

        public BaseWeatherViewModel(IBaseIoCContainer baseServiceContainer) : base(baseServiceContainer)
        {}

        protected override void OnVisibilityChanged()
        {
            if (IsVisible)
            {
                if (Mvx.CanResolve<IIsAndroidService>())
                {
                    // An earlier token is dropped first, so repeated visible notifications never
                    // leave two subscriptions that would run the handler twice per message.
                    if (_connectionToken != null)
                    {
                        MvxMessenger.Unsubscribe<NoNetworkConnectionMessage>(_connectionToken);
                        _connectionToken.Dispose();
                        _connectionToken = null;
                    }
                    
                    _connectionToken =
                        MvxMessenger.SubscribeOnMainThread<NoNetworkConnectionMessage>(ShowNoConnectionView);

                    // A message whose error could not be shown at the time leaves
                    // WillShowAsSoonAsAppIsVisible set. Becoming visible shows that error now,
                    // unless it is already shown or about to be.
                    if (ErrorGlobalNoInternetConnectionViewModel.WillShowAsSoonAsAppIsVisible && !ErrorGlobalNoInternetConnectionViewModel.IsVisible && !ErrorGlobalNoInternetConnectionViewModel.IsAboutToBeVisible)
                    {
                        // Both flags are set before the show call, so a message or visibility
                        // change arriving in the meantime sees IsAboutToBeVisible and skips its
                        // own show.
                        ErrorGlobalNoInternetConnectionViewModel.IsAboutToBeVisible = true;
                        ErrorGlobalNoInternetConnectionViewModel.WillShowAsSoonAsAppIsVisible = false;
                        ShowErrorGlobalNoInternetConnectionViewModel();
                    }
                }
            }
            else
            {
                if (Mvx.CanResolve<IIsAndroidService>() && _connectionToken != null)
                {
                    MvxMessenger.Unsubscribe<NoNetworkConnectionMessage>(_connectionToken);
                    _connectionToken.Dispose();
                    _connectionToken = null;
                }
            }
        }

        protected void ShowNoConnectionView(NoNetworkConnectionMessage obj)
        {
            if (Mvx.CanResolve<IIsAndroidService>())
            {
                // This flag is set before the visibility check, so the show is remembered when
                // this view model cannot display it now and can be picked up on a later visible
                // notification.
                ErrorGlobalNoInternetConnectionViewModel.WillShowAsSoonAsAppIsVisible = true;
                if (IsVisible && !ErrorGlobalNoInternetConnectionViewModel.IsVisible && !ErrorGlobalNoInternetConnectionViewModel.IsAboutToBeVisible)
                {
                    ErrorGlobalNoInternetConnectionViewModel.IsAboutToBeVisible = true;
                    ErrorGlobalNoInternetConnectionViewModel.WillShowAsSoonAsAppIsVisible = false;
                    ShowErrorGlobalNoInternetConnectionViewModel();
                }
            }
        }
    }
}
