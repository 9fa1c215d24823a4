using MvvmCross.Platform;
using MvvmCross.Core.ViewModels;
using Jallavik.Localisation;
using Lantalia.App.Core.Enums;
using Lantalia.App.Core.Services;

namespace Lantalia.App.Core.ViewModels
{
    /// <summary>
    /// Connection error screen; the static flags are shared across instances and reset when the
    /// close command is executed.
    /// </summary>
    public class ConnectionStatusViewModel : MvxViewModel
    {
        private readonly LanguageTextSource _textSource = new LanguageTextSource("localstrings");
        private bool _hasConnection = false;

        public static bool willShow = false;
        public static bool isShowing = false;

        public ConnectionStatusViewModel()
        {
        }

        public LanguageTextSource TextSource { get { return _textSource; } }
        public bool HasConnection
        {
            get { return _hasConnection; }
            set
            {
                _hasConnection = value;
                RaisePropertyChanged(() => HasConnection);
            }
        }

        public MyCommand ShowNoConnectionAlertView
        {
            get { return new MyCommand(() => Mvx.Resolve<IAlert>().ShowAlert("GenericConnectionErrorMessageTitle", "GenericConnectionErrorMessage", AlertPopupType.OK)); }
		}
        public MyCommand CloseView
        {

            get
            {
                // The flags are cleared when the command executes, not when the getter runs on binding.
                return new MyCommand(() =>
                {
                    ConnectionStatusViewModel.isShowing = false;
                    ConnectionStatusViewModel.willShow = false;
                    Close(this);
                });
            }
        }
    }
}
