/*
 * Backs the error screen shown when no comfort system is present. It offers a command that opens
 * the configured marketing link in a browser, plus button, title and body texts. The texts are
 * read from the localized strings on each access, and the location data and support link come from
 * ErrorSystemBaseViewModel.
 */
using ExternalConfigurations;
using MvvmCross.Core.ViewModels;
using Lantalia.App.Core.Resources.LocalStrings;
using Lantalia.App.Core.Services;

namespace Lantalia.App.Core.ViewModels
{
    public class ErrorComfortNoSystemViewModel : ErrorSystemBaseViewModel
    {
        public ErrorComfortNoSystemViewModel(IBaseIoCContainer baseServiceContainer) : base(baseServiceContainer)
        {     
        }
        
        /// <summary>
        /// A new command is built on each read. The link is read from SharedConfig when the command
        /// runs.
        /// </summary>
        public MvxCommand ClickedMarketingtLink
        {
            get
            {
                return new MvxCommand(() =>
                {
                    Alert.ShowBrowser(SharedConfig.Instance.MarketingLink);
                });
            }
        }

        public string MoreInformationButtonText =>
            LocalStrings.ErrorSecurityAndComfortNoSystemMoreInfoButtonText;

        public string InstallSystemButtonText =>
            LocalStrings.ErrorSecurityAndComfortNoSystemInstallButtonText;

        public string ErrorComfortNoSystemTitle =>
            LocalStrings.ErrorComfortNoSystemTitle;

        public string ErrorSecurityAndComfortNoSystemText =>
            LocalStrings.ErrorSecurityAndComfortNoSystemText;

    }
}
