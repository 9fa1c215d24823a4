/*
 * Backs the error screen shown when no security system is present. It offers a marketing command
 * that opens a fixed address, and a support command whose link is chosen by the app language.
 * GetCorrectLanguageLink swaps the "en-GB" part of the configured security portal link for a
 * locale matching the current language code. Location data and the general support link come from
 * ErrorSystemBaseViewModel.
 */
using ExternalConfigurations;
using MvvmCross.Core.ViewModels;
using Lantalia.App.Core.Resources.LocalStrings;
using Lantalia.App.Core.Services;

namespace Lantalia.App.Core.ViewModels
{
    public class ErrorSecurityNoSystemViewModel : ErrorSystemBaseViewModel
    {
        public ErrorSecurityNoSystemViewModel(IBaseIoCContainer baseServiceContainer) : base(baseServiceContainer)
        {
        }
        
        public MvxCommand ClickedMarketingtLink
        {
            get
            {
                return new MvxCommand(() =>
                {
                    // The address is written here directly, unlike ErrorComfortNoSystemViewModel,
                    // which reads SharedConfig's MarketingLink.
                    Alert.ShowBrowser("http://getconnected.example");
                });
            }
        }
        
        public MvxCommand ClickedSecuritySupportLink
        {
            get
            {
                // The link is worked out when the property is read, not when the command runs. A
                // language change after that read does not affect this command.
                var link = GetCorrectLanguageLink();
                return new MvxCommand(() =>
                {
                    Alert.ShowBrowser(link);
                });
            }
        }

        public string ErrorSecurityNoSystemTitle =>
            LocalStrings.ErrorSecurityNoSystemTitle;

        public string ErrorSecurityAndComfortNoSystemText =>
            LocalStrings.ErrorSecurityAndComfortNoSystemText;

        public string MoreInformationButtonText =>
            LocalStrings.ErrorSecurityAndComfortNoSystemMoreInfoButtonText;

        public string InstallSystemButtonText =>
            LocalStrings.ErrorSecurityAndComfortNoSystemInstallButtonText;

        private string GetCorrectLanguageLink()
        {
            var languageCode = this.LanguageService.GetValidLanguageCode();
            var SecurityWebPortalLink = SharedConfig.Instance.SecurityWebPortalLink;
            
            // Every occurrence of "en-GB" is replaced. For example, with "fr" each "en-GB" becomes
            // "fr-FR". For "en", "pt" and any unlisted code, the link is returned as configured,
            // and a link without "en-GB" is unchanged for every language.
            switch (languageCode)
            {
                case "en":
                case "pt":
                    return SecurityWebPortalLink.Replace("en-GB", "en-GB");
                case "fr":
                    return SecurityWebPortalLink.Replace("en-GB", "fr-FR");
                case "nl":
                    return SecurityWebPortalLink.Replace("en-GB", "nl-NL");
                case "es":
                    return SecurityWebPortalLink.Replace("en-GB", "es-ES");
                case "it":
                    return SecurityWebPortalLink.Replace("en-GB", "it-IT");
                case "ro":
                    return SecurityWebPortalLink.Replace("en-GB", "ro-RO");
                case "sk":
                    return SecurityWebPortalLink.Replace("en-GB", "sk-SK");
                case "cs":
                    return SecurityWebPortalLink.Replace("en-GB", "cs-CZ");
                case "hu":
                    return SecurityWebPortalLink.Replace("en-GB", "hu-HU");
                case "pl":
                    return SecurityWebPortalLink.Replace("en-GB", "pl-PL");
                case "de":
                    return SecurityWebPortalLink.Replace("en-GB", "de-DE");
                case "tr":
                    return SecurityWebPortalLink.Replace("en-GB", "tr-TR");
                
                default:
                    return SecurityWebPortalLink;
            }
        }
    }
    
}
