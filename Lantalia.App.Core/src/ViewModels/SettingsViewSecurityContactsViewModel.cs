/*
 * Shows a feature-not-available notice for alert contacts. Its button opens, in a browser, the web
 * portal link taken from the shared configuration. The constructor sets the upper-cased title, and
 * the remaining members are read-only bindings.
 */
using MvvmCross.Core.ViewModels;
using System;
using Lantalia.App.Core.Services;
using LocalStrings = Lantalia.App.Core.Resources.LocalStrings;

namespace Lantalia.App.Core.ViewModels
{
    public class SettingsViewSecurityContactsViewModel : SettingsViewModelBase
    {
        public SettingsViewSecurityContactsViewModel
        (
            IBaseIoCContainer baseIoCContainer,
            IRequestIdService requestIdService
        ) : base(baseIoCContainer, requestIdService)
        {
            Title = LocalStrings.LocalStrings.SecuritySettingsAlertContacts.ToUpper();
        }

        #region Section/Label Headings

        public string HeadingString => LocalStrings.LocalStrings.GenericFeatureNotAvailable;

        public string SupportLinkInstructionString => LocalStrings.LocalStrings.SecuritySettingsContactsNotAvailable;

        public string SupportLinkButtonString => LocalStrings.LocalStrings.SecuritySettingsLogIntoYourAccount;

        /// <summary>
        /// Each read creates a new command, which passes the portal link and a null second argument
        /// straight to ShowBrowser.
        /// </summary>
        public MvxCommand ClickedLoggedIntoYourAccount => new MvxCommand(() =>
          Services.Alert.ShowBrowser(ExternalConfigurations.SharedConfig.Instance.WebPortalLink, null));

        #endregion
    }
}
