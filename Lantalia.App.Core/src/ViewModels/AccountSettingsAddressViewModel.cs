/*
 * Loads the user's profile into bindable properties, lets the address screen edit them, and sends
 * them back through the account facade. MakeCallForAddressInfo fills the properties from a
 * GetUserInformation response and keeps that response. MakeCallToSaveAddressInfo builds an update
 * request from the edited properties plus the stored response's username, checks it with
 * ValidateUserInfo, and only then calls UpdateUserInformation. Because both share the stored
 * response, a save needs an earlier successful load. Address, City, Country, PostCode and the
 * PostCodeRequired flag come from the base class.
 */
using System;
using System.Linq.Expressions;
using System.Text;
using System.Threading.Tasks;
using MvvmCross.Platform;
using MvvmCross.Core.ViewModels;
using LocalDataStore.Interfaces;
using Jallavik.Localisation;
using Jallavik.Utilities;
using Jallavik.Weather;
using Lantalia.App.Core.Enums;
using Lantalia.App.Core.Messages;
using static Lantalia.App.Core.Messages.ViewUpdateMessages;
using Lantalia.App.Core.Services;
using Lantalia.DataServices.Facades.Interfaces;
using Lantalia.DataServices.Facades.Models;
using Lantalia.DataServices.Facades.Models.Enums;
using Lantalia.DataServices.Facades.Models.Models;
using Lantalia.DataServices.Facades.Models.RequestResponses;
using Lantalia.DataServices.Facades.Models.RequestResponses.Shared;
using Lantalia.DataServices.Facades.Models.RequestResponses.Web;

namespace Lantalia.App.Core.ViewModels
{
    public class AccountSettingsAddressViewModel : SettingsAddressBaseViewModel
    {
        private readonly IAccountFacade _accountFacade;
        /// <summary>
        /// Kept from the last successful load; the save reads its Username as the email to send, so
        /// it must be set before MakeCallToSaveAddressInfo runs.
        /// </summary>
        private GetUserInfoResponse _getUserAccountResponse;
        private string _firstName;
        private string _lastName;

        private UserLanguage _language;
        private string _email;

        public AccountSettingsAddressViewModel(IAccountFacade accountFacade,
                                               IRegexService regexService,
                                               IAnalyticsService analyticsService)
            : base(regexService, analyticsService)
        {
            // The analytics event is published as soon as the view model is constructed, before
            // any data is loaded.
            MvxMessenger.Publish(new AnalyticsTrackEventMessage(this,
                "Account",
                "On click",
                "AccountPersonalInformationClick"));

            _accountFacade = accountFacade;

            // ToUpper with no arguments follows the current culture.
            Title = "LocationSettingsInformationTitle".Local().ToUpper();
            SectionHeader = "AddressDetailsPersonalInformation".Local();
        }

        public override async Task MakeCallForAddressInfo()
        {
            ResponseData<GetUserInfoResponse> response =
                await _accountFacade.GetUserInformation(new GetUserInfoRequest
                {
                    UserId = CoreConfigSettings.UserId,
                    AccessToken = CoreConfigSettings.AccessTokenInMemory,
                    RefreshToken = LocalDataStore.GetCurrentRefreshToken(),
                });

            // On success the response is stored and each value is copied into a property whose
            // setter raises a change notification; Country takes CountryId, not a country name.
            if (response.Status == ResponseStatus.Success)
            {
                _getUserAccountResponse = response.Content;

                Email = _getUserAccountResponse.Username;
                FirstName = _getUserAccountResponse.FirstName;
                LastName = _getUserAccountResponse.LastName;
                Address = _getUserAccountResponse.StreetAddress;
                City = _getUserAccountResponse.City;
                Country = _getUserAccountResponse.CountryId;
                PostCode = _getUserAccountResponse.Postcode;
                Language = _getUserAccountResponse.UserLanguage;

                // Tokens are refreshed after the fields are copied, then PostApiCall runs and
                // DialogContentLoadedMessage tells listeners the content is in place.
                UpdateOAuthTokensIfRequired(response);

                PostApiCall();
                MvxMessenger.Publish(new DialogContentLoadedMessage(this));
            }
            else
            {
                // Only the first ErrorResponse entry is read, so the failure path expects at least
                // one error.
                await FailedAPICall(response.ErrorResponse[0].Code, response.Status, true);
            }
        }

        public override async Task MakeCallToSaveAddressInfo()
        {
            // The postcode is upper-cased only when PostCodeRequired is true and is otherwise sent
            // empty; Email comes from the stored response, not the Email property, so this screen
            // sends back the existing username unchanged.
            var request = new UpdateUserInfoRequest()
            {
                AccessToken = CoreConfigSettings.AccessTokenInMemory,
                UserId = CoreConfigSettings.UserId,
                RefreshToken = LocalDataStore.GetCurrentRefreshToken(),
                Firstname = FirstName,
                Lastname = LastName,
                StreetAddress = Address,
                City = City,
                Postcode = PostCodeRequired ? PostCode.ToUpper() : string.Empty,
                Country = Country,
                UserLanguage = Language,
                Email = _getUserAccountResponse.Username
            };

            // When validation fails, ValidateUserInfo has already shown its alert; PostApiCall
            // runs and the method returns without sending the update.
            if (!ValidateUserInfo(request))
            {
                PostApiCall();
                return;
            }

            ResponseBase response = await _accountFacade.UpdateUserInformation(request);

                // On success the view is closed first, and then any reauthenticated tokens from
                // the response are stored before PostApiCall.
                if (response.Status == ResponseStatus.Success)
                {
                    Close(this);

                    UpdateOAuthTokensIfValid(response.IsReauthenticated,
                        response.ReauthenticatedRefreshToken,
                        response.ReauthenticatedAccessToken);

                    PostApiCall();
                    return;
                }

                // Unlike the load path, this failure path passes two extra string arguments to
                // FailedAPICall and does not call PostApiCall itself.
                await FailedAPICall(response.ErrorResponse[0].Code,
                    response.Status,
                    true,
                    "GenericErrorUpdating",
                    "AccountSettingsSaveError");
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
            get { return _lastName; }
            set
            {
                _lastName = value;
                RaisePropertyChanged(() => LastName);
            }
        }

        public UserLanguage Language
        {
            get { return _language; }
            set
            {
                _language = value;
                RaisePropertyChanged(() => Language);
            }
        }

        public string LanguageHeading
        {
            get { return "AddressDetailsLanguage".Local(); }
        }

        public string LanguageSectionLabel
        {
            get { return "AddressDetailsUserLanguageRequired".Local(); }
        }

        public string FirstNameLabel
        {
            get { return "AddressDetailsFirstName".Local(); }
        }

        public string LastNameLabel
        {
            get { return "AddressDetailsLastName".Local(); }
        }

        public string Email
        {
            get { return _email; }
            set
            {
                _email = value;
                RaisePropertyChanged(() => Email);
            }
        }

        /// <summary>
        /// Gathers every missing or malformed field into one newline-separated message, so the user
        /// sees all problems in a single alert, and returns false if any were found. A field counts
        /// as missing only when it equals string.Empty exactly, so a null field does not add a
        /// message here.
        /// </summary>
        protected bool ValidateUserInfo(UpdateUserInfoRequest acc)
        {
            var errorString = new StringBuilder();

            if (acc.Email == string.Empty)
            {
                errorString.Append("AccountEmailRequired".Local() + "\n");
            }

            if (acc.Firstname == string.Empty)
            {
                errorString.Append("AddressDetailsFirstnameRequired".Local() + "\n");
            }

            if (acc.Lastname == string.Empty)
            {
                errorString.Append("AddressDetailsLastnameRequired".Local() + "\n");
            }

            // The street address message comes from GetAddressTypeValidation in the base class and
            // is appended as returned, with no newline added here.
            if (acc.StreetAddress == string.Empty)
            {
                errorString.Append(GetAddressTypeValidation());
            }

            if (acc.City == string.Empty)
            {
                errorString.Append("AddressDetailsCityRequired".Local() + "\n");
            }

            if (acc.Postcode == string.Empty && PostCodeRequired)
            {
                errorString.Append("AddressDetailsZipcodeRequired".Local() + "\n");
            }

            if (acc.Country.ToString() == string.Empty)
            {
                errorString.Append("AddressDetailsCountryRequired".Local() + "\n");
            }

            if (acc.UserLanguage.ToString() == string.Empty)
            {
                errorString.Append("AddressDetailsUserLanguageRequired".Local() + "\n");
            }


            // The format check runs only for a required, non-empty postcode other than "." (a
            // postcode of "." skips ValidatePostCode, and an empty one was already reported
            // above); the country is passed as its ToString() text.
            if (acc.Postcode != string.Empty && acc.Postcode != "." && PostCodeRequired)
            {
                errorString.Append(ValidatePostCode(acc.Postcode, acc.Country.ToString()));
            }

            // The alert body is the combined message, trailing newline included, under the
            // GenericWarning title key.
            if (errorString.Length > 0)
            {
                Mvx.Resolve<IAlert>().ShowAlert("GenericWarning",
                    errorString.ToString(),
                    AlertPopupType.OK);
                return false;
            }
            else
            {
                return true;
            }
        }
    }
}
