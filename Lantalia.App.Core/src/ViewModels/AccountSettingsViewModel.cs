/*
 * Backs the account settings hub page. It holds the user id received through Init and exposes
 * commands that open the address, password, email address and principal location pages, plus
 * localized labels for the entries. The password, email and principal location commands publish an
 * analytics event on the messenger before navigating. The address command navigates without an
 * event and passes UserId as the page's Id.
 */
using System;
using System.Windows.Input;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using Lantalia.App.Core.Messages;
using MvvmCross.Core.ViewModels;
using Lantalia.DataServices.Facades.Models.Enums;
using Lantalia.App.Core.Services;
using Jallavik.Localisation;

namespace Lantalia.App.Core.ViewModels
{
    public class AccountSettingsViewModel
        : SettingsViewModelBase
    {
        public class Parameters
        {
            public string UserId { get; set; }
        }

        /// <summary>
        /// Receives the navigation parameters. The argument must not be null, because its UserId is
        /// read directly, and this value is the one AccountAddressCommand later passes on.
        /// </summary>
        public void Init(Parameters parameters)
        {
            UserId = parameters.UserId;
        }

        public AccountSettingsViewModel(IRequestIdService requestIdService)
        {
            Title = "AccountSettingsTitle".Local().ToUpper();
            SectionHeader = "AccountSettingsHeader".Local();
        }

        private string _locationId;
        public string LocationId
        {
            get { return _locationId; }
            set
            {
                _locationId = value;
                RaisePropertyChanged(() => LocationId);
            }
        }

        private TypeOfLocation _locationType;
        public TypeOfLocation LocationType
        {
            get { return _locationType; }
            set
            {
                _locationType = value;
                RaisePropertyChanged(() => LocationType);
            }
        }

        private string _userId;
        public string UserId
        {
            get { return _userId; }
            set
            {
                _userId = value;
                RaisePropertyChanged(() => UserId);
            }
        }

        /// <summary>
        /// UserId is read when the command runs, not when it is created, so a command obtained
        /// before Init still passes the current value.
        /// </summary>
        public ICommand AccountAddressCommand
        {
            get 
            { 
                return new MvxCommand(() =>
                {
                    ShowViewModel<AccountSettingsAddressViewModel>(new SettingsAddressBaseViewModel.Parameters {Id = UserId});
                });
            }
        }

        /// <summary>
        /// The event arguments are category Account, action On click and a page-specific label,
        /// with 0 as the last argument. The email and principal location commands follow the same
        /// pattern.
        /// </summary>
        public ICommand AccountPasswordCommand
        {
            get 
            { 
                return new MvxCommand(() =>
                    {
                        Mvx.Resolve<IMvxMessenger>().Publish(new AnalyticsTrackEventMessage(this, "Account", "On click", "AccountChangePasswordClick", 0));
                        ShowViewModel<AccountSettingsPasswordViewModel>();
                    });
            }
        }
        
        public ICommand AccountEmailAddressCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    Mvx.Resolve<IMvxMessenger>().Publish(new AnalyticsTrackEventMessage(this, "Account", "On click", "AccountEmailAddressClick", 0));
                    ShowViewModel<AccountSettingsEmailAddressViewModel>();
                });
            }
        }

        public ICommand AccountPrincipleLocationCommand
        {
            get 
            { 
                return new MvxCommand(() =>
                    {
                        Mvx.Resolve<IMvxMessenger>().Publish(new AnalyticsTrackEventMessage(this, "Account", "On click", "AccountFavoriteLocationClick", 0));
                        ShowViewModel<AccountSettingsPrincipleLocationViewModel>();
                    });
            }
        }

        /// <summary>
        /// Replaces the in-memory access token with fixed text. Requests built afterwards in the
        /// settings view models send this text as AccessToken, while the refresh token read from
        /// LocalDataStore stays unchanged.
        /// </summary>
        public ICommand RevokeTokenDebug
        {
            get 
            {
                return new MvxCommand(() =>
                    {
                        CoreConfigSettings.AccessTokenInMemory = "Junked";
                    });
            }
        }

        /// <summary>
        /// These label properties look up their localized text on every read and raise no change
        /// notifications.
        /// </summary>
        public string EmailLabel
        {
            get { return "LoginEmailAddress".Local(); }
        }

        public string PasswordLabel
        {
            get { return "LoginPassword".Local(); }
        }

        public string PersonalInfoLabel
        {
            get { return "AccountSettingsEditAddress".Local(); }
        }

        public string PrincipleLocationLabel
        {
            get { return "AccountSettingsEditPrincipleLocation".Local(); }
        }

        public string PreferencesSectionHeader
        {
            get
            {
                return "AccountSettingsPreferencesSectionHeader".Local();
            }
        }
    }
}
