/*
 * Loads the user's profile on construction, shows the email address with a confirmation field, and
 * sends an update that changes only the email. GetUserInformation stores the full response and
 * copies it into bindable properties. UpdateUserEmailInfo checks the email format and that both
 * entries match, then builds the request from the stored response with only Email replaced. That
 * stored response is the shared state, so an update needs a finished, successful load. After a
 * successful update the locally stored user name becomes the new email and the view closes.
 */
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using MvvmCross.Platform;
using LocalDataStore.Interfaces;
using Jallavik.Localisation;
using Jallavik.Utilities;
using Lantalia.App.Core.Enums;
using static Lantalia.App.Core.Messages.ViewUpdateMessages;
using Lantalia.App.Core.Services;
using Lantalia.DataServices.Facades.Interfaces;
using Lantalia.DataServices.Facades.Models;
using Lantalia.DataServices.Facades.Models.RequestResponses;
using Lantalia.DataServices.Facades.Models.RequestResponses.Shared;
using Lantalia.DataServices.Facades.Models.RequestResponses.Web;

namespace Lantalia.App.Core.ViewModels
{
    public class AccountSettingsEmailAddressViewModel : SettingsViewModelBase
    {
        private readonly IAccountFacade _accountFacade;

        private GetUserInfoResponse _getUserAccountResponse;

        private string _email;
        private string _emailConfirm;
        private string _firstName;
        private string _lastName;
        private string _address;
        private string _city;
        private string _postCode;
        private string _country;
        private Tuple<string, string> _postCodeCountry;
        private string _language;

        public AccountSettingsEmailAddressViewModel(IAccountFacade accountFacade,
                                                    IAnalyticsService analyticsService,
                                                    ILocalDataStore localDataStore)
            : base(analyticsService)
        {
            _accountFacade = accountFacade;

            // The title goes through the language service's UpperTurkishIfRequired rather than a
            // plain ToUpper.
            Title = Mvx.Resolve<ILanguageService>()
                .UpperTurkishIfRequired("AccountEmailAddress".Local());

            SectionHeader = "AccountSettingsEmailTitle".Local();

            // The load is started without being awaited, so the constructor returns at once and
            // the properties fill in later, raising change notifications when the response
            // arrives.
            GetUserInformation();
        }

        public async Task GetUserInformation()
        {
            // PreApiCall and PostApiCall bracket the request, and both branches below end with
            // PostApiCall.
            PreApiCall(false);

            var response =
                await _accountFacade.GetUserInformation(new GetUserInfoRequest
                {
                    UserId = CoreConfigSettings.UserId,
                    AccessToken = CoreConfigSettings.AccessTokenInMemory,
                    RefreshToken = LocalDataStore.GetCurrentRefreshToken()
                });

            if (response.Status == ResponseStatus.Success)
            {
                _getUserAccountResponse = response.Content;

                Email = _getUserAccountResponse.Username;
                FirstName = _getUserAccountResponse.FirstName;
                LastName = _getUserAccountResponse.LastName;
                Address = _getUserAccountResponse.StreetAddress;
                City = _getUserAccountResponse.City;
                // Country takes CountryName here, which is also the value the update uses to
                // decide whether a postcode is required.
                Country = _getUserAccountResponse.CountryName;

                Postcode = _getUserAccountResponse.Postcode;
                MvxMessenger.Publish(new DialogContentLoadedMessage(this));

                // Seeding the confirmation with the loaded email lets the match check pass until
                // the user edits either field.
                EmailConfirm = Email;

                UpdateOAuthTokensIfRequired(response);
                PostApiCall();
            }
            else
            {
                // Only the first ErrorResponse entry is read.
                await FailedAPICall(response.ErrorResponse[0].Code, 
                    response.Status, 
                    true);

                PostApiCall();
            }
        }

        /// <summary>
        /// The checks run in order and stop at the first failure, so a bad format hides a mismatch;
        /// neither check calls PreApiCall or sends a request.
        /// </summary>
        public async Task UpdateUserEmailInfo()
        {
            var emailChecker = Mvx.Resolve<IRegexService>();
            bool checkEmailValid = emailChecker.IsValidEmailAddress(Email);

            if (!checkEmailValid)
            {
                // The localised message is lower-cased and its first character upper-cased, so for
                // example "INVALID EMAIL" becomes "Invalid email".
                Alert.ShowAlert("GenericWarning", char.ToUpper("LoginInvalidEmailErrorMessage".Local().ToLower()[0]) + "LoginInvalidEmailErrorMessage".Local().ToLower().Substring(1), AlertPopupType.OK);
                return;
            }
            else if (Email != EmailConfirm)
            {
                // The match check is an exact, case-sensitive string comparison.
                Alert.ShowAlert("GenericWarning", "AccountEmailsMatchError", AlertPopupType.OK);
                return;
            }
            else
            {
                PreApiCall(false);

                // Every field except Email comes from the stored response, not from the bindable
                // properties, so edits to FirstName, Address or the others are not sent. The
                // postcode is upper-cased and sent only when PostCodeRequired is true for the
                // stored country name; otherwise an empty string is sent.
                var response =
                    await _accountFacade.UpdateUserInformation(new UpdateUserInfoRequest
                    {
                        UserId = CoreConfigSettings.UserId,
                        AccessToken = CoreConfigSettings.AccessTokenInMemory,
                        RefreshToken = LocalDataStore.GetCurrentRefreshToken(),
                        Email = Email,
                        Firstname = _getUserAccountResponse.FirstName,
                        Lastname = _getUserAccountResponse.LastName,
                        StreetAddress = _getUserAccountResponse.StreetAddress,
                        City = _getUserAccountResponse.City,
                        Postcode = CountryPostcodeFormat.PostCodeRequired(_getUserAccountResponse.CountryName) ? _getUserAccountResponse.Postcode.ToUpper() : string.Empty,
                        Country = _getUserAccountResponse.CountryId,
                        UserLanguage = _getUserAccountResponse.UserLanguage
                    });

                if (response.Status == ResponseStatus.Success)
                {
                    // The stored user name is updated to the new email before the tokens are
                    // updated and the view closes.
                    LocalDataStore.UpdateUserName(Email);

                    UpdateOAuthTokensIfValid(response.IsReauthenticated,
                        response.ReauthenticatedRefreshToken,
                        response.ReauthenticatedAccessToken);

                    PostApiCall();
                    Close(this);
                }
                else
                {
                    // A failed update leaves the view open; the first error code goes to
                    // FailedAPICall and PostApiCall follows.
                    await FailedAPICall(response.ErrorResponse[0].Code, response.Status, true);
                    PostApiCall();
                }
            }
        }

        public string Email
        {
            get
            {
                return _email;
            }
            set
            {
                _email = value;
                RaisePropertyChanged(() => Email);
            }
        }

        public string EmailConfirm
        {
            get
            {
                return _emailConfirm;
            }
            set
            {
                _emailConfirm = value;
                RaisePropertyChanged(() => EmailConfirm);
            }
        }

        public string FirstName
        {
            get
            {
                return _firstName;
            }
            set
            {
                _firstName = value;
                RaisePropertyChanged(() => FirstName);
            }
        }

        public string LastName
        {
            get
            {
                return _lastName;
            }
            set
            {
                _lastName = value;
                RaisePropertyChanged(() => LastName);
            }
        }

        public string Address
        {
            get
            {
                return _address;
            }
            set
            {
                _address = value;
                RaisePropertyChanged(() => Address);
            }
        }

        public string City
        {
            get
            {
                return _city;
            }
            set
            {
                _city = value;
                RaisePropertyChanged(() => City);
            }
        }

        /// <summary>
        /// Setting Postcode also notifies PostCodeCountry, which is built from both fields.
        /// </summary>
        public string Postcode
        {
            get { return _postCode; }
            set
            {
                _postCode = value;
                RaisePropertyChanged(() => Postcode);
                RaisePropertyChanged(() => PostCodeCountry);
            }
        }


        public string Country
        {
            get
            { 
                return _country; 
            }
            set
            {
                _country = value;
                RaisePropertyChanged(() => Country);
                RaisePropertyChanged(() => PostCodeCountry);
                
                // Every assignment publishes DialogCountryChangeMessage, including the one made
                // during loading and one that leaves the value unchanged.
                MvxMessenger.Publish(new DialogCountryChangeMessage(this));
            }
        }
        /// <summary>
        /// The getter builds a new tuple from the current postcode and country each time. The
        /// setter writes both fields directly, so unlike the Country setter it publishes no
        /// DialogCountryChangeMessage; it only raises notifications for the tuple and both parts.
        /// </summary>
        public Tuple<string, string> PostCodeCountry
        {
            get { return new Tuple<string, string>(_postCode, _country); }
            set
            {
                _postCodeCountry = value;
                _postCode = value.Item1;
                _country = value.Item2;
                RaisePropertyChanged(() => PostCodeCountry);
                RaisePropertyChanged(() => Postcode);
                RaisePropertyChanged(() => Country);
            }
        }

        public string Language
        {
            get
            {
                return _language;
            }
            set
            {
                _language = value;
                RaisePropertyChanged(() => Language);
            }
        }

        /// <summary>
        /// UpdateUserEmailInfo is started without being awaited, so this returns before the checks,
        /// alerts or network call finish.
        /// </summary>
        public void SaveEmailData()
        {
            UpdateUserEmailInfo();
        }

        public string EmailAddressLabel
        {
            get { return "AccountEmailAddress".Local(); }
        }

        public string ConfirmEmailLabel
        {
            get { return "AccountEmailAddressConfirm".Local(); }
        }
    }
}
