/*
 * Holds the maintenance screen's two commands. One opens an alert offering a support link. The
 * other closes this screen, then opens either the root or the login screen, depending on whether
 * the injected local store reports OAuth credentials. The store is the only injected dependency
 * and is read only on retry.
 */
using MvvmCross.Platform;
using MvvmCross.Core.ViewModels;
using LocalDataStore.Interfaces;
using Jallavik.Localisation;
using Lantalia.App.Core.Enums;
using Lantalia.App.Core.Services;

namespace Lantalia.App.Core.ViewModels
{
    /// <summary>
    /// Shown during service maintenance; retry closes it and returns to the app or to login.
    /// </summary>
    public class MaintenanceModeViewModel : MvxViewModel
    {
        private readonly ILocalDataStore _localDataStore;
        private readonly LanguageTextSource _textSource = new LanguageTextSource("localstrings");

        public MaintenanceModeViewModel(ILocalDataStore localDataStore)
        {
            _localDataStore = localDataStore;
        }

        public LanguageTextSource TextSource { get { return _textSource; } }
        #region Commands
        public MyCommand ClickedLink
        {
            get
            {
                return new MyCommand(() => Mvx.Resolve<IAlert>().ShowAlert("GenericOpenInBrowserMessageTitle", "GenericOpenBrowserMessage", AlertPopupType.OKCancelSupportLink));
            }
        }

        public MyCommand ClickedRetry
        {
            get
            {
                return new MyCommand(() =>
                {
                    // Close runs before either ShowViewModel, and the credential check happens at
                    // tap time rather than at construction.
                    Close(this);
                    // Stored OAuth credentials decide between the main screen and the login
                    // screen.
                    if (_localDataStore.HasCredentialsOAuth())
                    {
                        ShowViewModel<RootViewModel>();
                    }
                    else
                    {
                        ShowViewModel<LoginViewModel>();
                    }
                });
            }
        }
        #endregion
    }
}
