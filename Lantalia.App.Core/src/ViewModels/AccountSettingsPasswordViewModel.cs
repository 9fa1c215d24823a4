/*
 * Backs the change-password page: the view binds the three password fields and their localized
 * labels, and calls UpdatePassword to submit. UpdatePassword checks the new password locally and
 * shows an alert if it fails. Otherwise it sends the user id, the in-memory access token, the
 * stored refresh token and both passwords through the account facade. A zero status passes on any
 * reissued tokens and closes the page; any other status goes to the shared failure handling.
 */
using Lantalia.App.Core.Enums;
using Lantalia.App.Core.Messages;
using Lantalia.App.Core.Services;
using Lantalia.DataServices.Facades.Interfaces;
using Lantalia.DataServices.Facades.Models.Models;
using Lantalia.DataServices.Facades.Models.RequestResponses.Web;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using MvvmCross.Core.ViewModels;
using Jallavik.Localisation;

namespace Lantalia.App.Core.ViewModels
{
    public class AccountSettingsPasswordViewModel
        : SettingsViewModelBase
    {
        private readonly IAccountFacade _accountFacade;
        private string _passwordOld;
        private string _passwordNew;
        private string _passwordNewConfirm;

        public AccountSettingsPasswordViewModel(IAccountFacade accountFacade,
            IAnalyticsService analyticsService)
            : base(analyticsService)
        {
            _accountFacade = accountFacade;

            Title = "AccountSettingsPasswordMainHeader".Local().ToUpper();
            SectionHeader = "AccountChangePasswordHeader".Local();
        }

        /// <summary>
        /// The checks run in order, so a badly formed new password is reported before a
        /// confirmation mismatch. No request is sent while either check fails, and the old password
        /// is not checked locally at all.
        /// </summary>
        public async Task UpdatePassword()
        {
            const bool failToSendMessage = false;
            var response = new ResponseBase();

            // 1. validate new passwords match and matches certain criteria
            if (!IsPasswordValidFormat(PasswordNew)) {
                Alert.ShowAlert("GenericWarning", "AlertPasswordsFormatError", AlertPopupType.OK);
            } else if (PasswordNew != PasswordNewConfirm) {
                Alert.ShowAlert("GenericWarning", "AlertPasswordsNoMatchError", AlertPopupType.OK);
            } else {
                // PreApiCall here and the PostApiCall calls on both result branches bracket the
                // request.
                PreApiCall(failToSendMessage);

                var updatePasswordRequest = new UpdatePasswordRequest
                {
                    UserId = CoreConfigSettings.UserId,
                    AccessToken = CoreConfigSettings.AccessTokenInMemory,
                    RefreshToken =  LocalDataStore.GetCurrentRefreshToken(),
                    OldPassword = PasswordOld,
                    NewPassword = PasswordNew
                };
                response = await _accountFacade.ChangePassword(updatePasswordRequest);

                // Handle 200 status code and also handle 'known' Api errors
                if (response.Status == 0) {
                    UpdateOAuthTokensIfValid(response.IsReauthenticated, response.ReauthenticatedRefreshToken, response.ReauthenticatedAccessToken);
                    PostApiCall();
                    // all good, close the page
                    Close(this);
                } else {
                    // Only the first ErrorResponse entry's code is passed on, together with the
                    // status and the two localized message keys.
                    await FailedAPICall(response.ErrorResponse[0].Code, response.Status, true, "GenericErrorUpdating", "AccountSettingsSaveError");

                    PostApiCall();
                }
            }
        }

        /// <summary>
        /// A null password is treated as empty, so it fails. Any lookahead that holds at some
        /// position also holds at the start, so the regex needs at least 8 characters, a digit, an
        /// upper-case letter and a lower-case letter. Its 30 is not an upper bound, so the explicit
        /// length test supplies one. For example, Abcdefg1 passes, abcdefg1 fails for lack of a
        /// capital, and an otherwise valid 31-character string matches the regex but fails the
        /// length test.
        /// </summary>
        private bool IsPasswordValidFormat(string password)
        {
            password = password ?? "";
            
            Regex hasAllCriteria = new Regex("^.*(?=.{8,30})(?=.*\\d)(?=.*[A-Z])(?=.*[a-z]).*$");
            var hasAllCriteriaResult = hasAllCriteria.Match(password);
            
            if (hasAllCriteriaResult.Success && password.Length >= 8 && password.Length <= 30) {
                return true;
            }
            return false;
        }

        public string PasswordOld
        {
            get { return _passwordOld; } 
            set
            {
                _passwordOld = value; 
                RaisePropertyChanged(() => PasswordOld);
            }
        }

        public string PasswordNew
        {
            get { return _passwordNew; }
            set
            {
                _passwordNew = value; 
                RaisePropertyChanged(() => PasswordNew);
            }
        }

        public string PasswordNewConfirm
        {
            get { return _passwordNewConfirm; }
            set
            {
                _passwordNewConfirm = value; 
                RaisePropertyChanged(() => PasswordNewConfirm);
            }
        }

        public string PasswordOldLabel
        {
            get { return "AccountPasswordOld".Local(); }
        }

        public string PasswordNewLabel
        {
            get { return "AccountPasswordNew".Local(); }
        }

        public string PasswordNewConfirmLabel
        {
            get { return "AccountPasswordNewConfirm".Local(); }
        }
    }
}
