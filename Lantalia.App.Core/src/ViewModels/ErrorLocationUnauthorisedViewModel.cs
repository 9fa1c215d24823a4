/*
 * Backs the screen shown when the user is not authorised for a location. Its settings command
 * opens the configured web portal link in a browser, and it exposes two localized access-denied
 * texts.
 */
using ExternalConfigurations;
using MvvmCross.Core.ViewModels;
using Lantalia.App.Core.Resources.LocalStrings;
using Lantalia.App.Core.Services;

namespace Lantalia.App.Core.ViewModels
{
    public class ErrorLocationUnauthorisedViewModel : LocationErrorBaseViewModel
    {
        public ErrorLocationUnauthorisedViewModel(IBaseIoCContainer baseServiceContainer) : base(baseServiceContainer)
        {
        }

        public MvxCommand ClickedLocationSettings
        {
            get
            {
                return new MvxCommand(() =>
                {
                    // The browser opens SharedConfig's WebPortalLink, read each time the command
                    // runs.
                    Alert.ShowBrowser(SharedConfig.Instance.WebPortalLink);
                });
            }
        }

        public string AccessDeniedText
        {
            get
            {
                return LocalStrings.AccessDeniedText;
            }
        }

        public string AccessDeniedCheckSettingsText
        {
            get
            {
                return LocalStrings.AccessDeniedCheckSettingsText;
            }
        }
    }
}
