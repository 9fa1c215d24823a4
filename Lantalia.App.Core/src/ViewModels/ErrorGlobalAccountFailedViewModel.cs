/*
 * Backs the error screen shown when account data could not be fetched. Retry closes this screen
 * and returns to RootViewModel. Logout clears the stored credentials, closes this screen and goes
 * to LoginViewModel. The credential properties are static, so they are shared by every instance
 * and by any code that reads them.
 */
using MvvmCross.Core.ViewModels;
using Lantalia.App.Core.Resources.LocalStrings;

namespace Lantalia.App.Core.ViewModels
{
    public class ErrorGlobalAccountFailedViewModel : ErrorViewModelBase
    {
        /// <summary>
        /// Both values are static and hold one pair for the whole process. Only the logout command
        /// in this class sets them to null.
        /// </summary>
        public static string LastUsedUsername { get; set; }
        public static string LastUsedPassword { get; set; }
        
        public ErrorGlobalAccountFailedViewModel(IBaseIoCContainer baseServiceContainer) : base(baseServiceContainer)
        {
        }

        public MvxCommand ClickedRetry
        {
            get
            {
                return new MvxCommand(() =>
                {
                    NavigationService.Close(this);
                    // This screen is closed before the navigation, so the new screen replaces it
                    // rather than stacking above it.
                    NavigationService.Navigate<RootViewModel>();
                });
            }
        }
        
        public override MvxCommand ClickedLogout
        {
            get
            {
                return new MvxCommand(() =>
                {
                    // The credentials are cleared before navigating, so LoginViewModel never finds
                    // the old pair still set.
                    LastUsedUsername = null;
                    LastUsedPassword = null;
                    NavigationService.Close(this);
                    NavigationService.Navigate<LoginViewModel>();
                });
            }
        }

        public string ErrorHeaderGlobalFailedToGetAccount =>
            LocalStrings.ErrorHeaderGlobalFailedToGetAccount;

        public string ErrorMessageGlobalFailedToGetAccount =>
            LocalStrings.ErrorMessageGlobalFailedToGetAccount;

        public string ErrorLinkGlobalFailedToGetAccount =>
            LocalStrings.ErrorLinkGlobalFailedToGetAccount;

        public string UnableToGetAccountInfoText =>
            LocalStrings.UnableToGetAccountInfoText;

        public string UnableToGetAccountInfoContactText =>
            LocalStrings.UnableToGetAccountInfoContactText;

        public string UnableToGetAccountInfoRetryButton =>
            LocalStrings.UnableToGetAccountInfoRetryButton;

        public string LeftMenuLogoutCell =>
            LocalStrings.LeftMenuLogoutCell;
    }
}
