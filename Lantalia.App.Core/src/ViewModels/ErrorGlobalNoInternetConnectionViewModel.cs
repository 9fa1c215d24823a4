/*
 * Backs the screen for a lost internet connection: a bindable connection flag, a command that
 * shows the connection error alert, and two localized texts. The static flags are shared across
 * instances and are not set in this class. The message subscription and visibility hooks are
 * overridden with empty bodies and call no base method, so they do nothing for this view model.
 */
using MvvmCross.Core.ViewModels;
using Lantalia.App.Core.Resources.LocalStrings;

namespace Lantalia.App.Core.ViewModels
{
    public class ErrorGlobalNoInternetConnectionViewModel : BaseViewModel
    {
        private bool _hasConnection;

        /// <summary>
        /// These flags are static, so every instance and any other code share one set of values.
        /// </summary>
        public static bool WillShowAsSoonAsAppIsVisible { get; set; }
        public static bool IsVisible { get; set; }
        public static bool IsAboutToBeVisible { get; set; }

        public ErrorGlobalNoInternetConnectionViewModel(IBaseIoCContainer baseServiceContainer) : base(baseServiceContainer)
        {
        }

        public bool HasConnection
        {
            get { return _hasConnection; }
            set { SetProperty(ref _hasConnection, value); }
        }
        
        public MvxAsyncCommand ShowNoConnectionAlertView
        {
            get
            {
                // The command completes only after the alert's ShowAsync task finishes.
                return new MvxAsyncCommand( async () =>
                {
                    await AlertService.ShowAsync(LocalStrings.GenericConnectionErrorMessageTitle, LocalStrings.GenericConnectionErrorMessage, LocalStrings.GenericOK);
                });
            }
        }

        public string GenericConnectionErrorMessageTitle =>
           LocalStrings.GenericConnectionErrorMessageTitle;

        public string ConnectionStatusCheckConnection =>
            LocalStrings.ConnectionStatusCheckConnection;
        
        /// <summary>
        /// Empty overrides: none of these hooks run any base behaviour for this screen.
        /// </summary>
        public override void SubscribeMessages()
        {
        }

        public override void UnSubscribeMessages()
        {
        }
        
        public override void EnsureMessageSubscriptionsRemoved()
        {
        }
        protected override void OnVisibilityChanged()
        {
        }
    }
}
