/*
 * Drives the security system login form. The ValidateUser command checks that both fields are
 * filled and then runs DoLogin. DoLogin trims the username and, outside demo mode, requires it to
 * match the configured security system id before creating a session through the background
 * authentication service. A completed login either warns that the account is only partly
 * registered, offering the web portal and logging the new session out, or asks ParentViewModel to
 * show the PIN view. Failures are passed to the shared error handler. Every outcome is sent to
 * analytics with the base View and Language parameters.
 */
using MvvmCross.Core.ViewModels;
using System.Linq;
using ExternalConfigurations;
using Lantalia.App.Config;
using Lantalia.App.Core.Messages;
using Lantalia.App.Core.Resources.LocalStrings;
using Lantalia.App.Core.Services;
using Lantalia.DataServices.Facades.Interfaces;
using Honeywell.DataServices.Common.Facades.Models;
using Alert = Lantalia.App.Core.Services.Alert;
using MvvmCross.Plugins.Messenger;
using Lantalia.App.Core.Enums;
using Honeywell.AppAnalyticsService;
using System.Collections.Generic;
using Xamarin.Essentials.Interfaces;

namespace Lantalia.App.Core.ViewModels.Security
{
    public class SecurityLoginViewModel : BaseAuthenticationViewModel
    {
        private readonly IBrowser _browser;
        
        /// <summary>
        /// Set by the owning view model and used only after a completed login to switch to the PIN
        /// view, so it must be assigned before a login can succeed.
        /// </summary>
        private SecurityViewModel _parentViewModel;
        private bool _isActive;
        private string _username;
        private string _password;
        private bool _isLoggingIn;

        public SecurityLoginViewModel(IBaseIoCContainer baseIoCContainer, IBrowser browser) : base(baseIoCContainer)
        {
            _browser = browser;

            Username = string.Empty;
            Password = string.Empty;
            IsLoggingIn = false;
        }
               
        public SecurityViewModel ParentViewModel
        {
            get { return _parentViewModel; }
            set { SetProperty(ref _parentViewModel, value); }
        }
        /// <summary>
        /// Raises a change notification only when the value actually changes.
        /// </summary>
        public bool IsActive
        {
            get { return _isActive; }
            set
            {
                if (_isActive != value)
                {
                    _isActive = value;
                    RaisePropertyChanged(() => IsActive);
                }
            }
        }
        
        public string Username
        {
            get { return _username; }
            set { SetProperty(ref _username, value); }
        }
        public string Password
        {
            get { return _password; }
            set { SetProperty(ref _password, value); }
        }
        /// <summary>
        /// Always raises notifications, even for the same value, and also raises SubmitLabel
        /// because that label is derived from this flag.
        /// </summary>
        public bool IsLoggingIn
        {
            get { return _isLoggingIn; }
            set
            {
                _isLoggingIn = value;
                RaisePropertyChanged(() => IsLoggingIn);
                RaisePropertyChanged(() => SubmitLabel);
            }
        }
        public string SubmitLabel
        {
            get 
            { 
                return !IsLoggingIn ? 
                    LocalStrings.LoginButton : 
                    LocalStrings.LoginLoggingInButton; 
            }
        }
       
        public string SecurityLoginInstructionText => LocalStrings.SecurityLoginInstructionText;
        public string SecurityLoginEmailAddress => LocalStrings.SecurityLoginEmailAddress;
        public string SecurityLoginForgotUsernamePasword => LocalStrings.SecurityLoginForgotUsernamePasword;       

        /// <summary>
        /// Each read builds a new command wrapping DoValidateUser.
        /// </summary>
        public MvxCommand ValidateUser
        {
            get
            {
                return new MvxCommand(() => {
                    DoValidateUser();
                });
            }
        }

        /// <summary>
        /// If either field is null or empty, it sends no request and publishes
        /// EnterLoginDetailsMessage so a subscriber can prompt for the missing details.
        /// </summary>
        private void DoValidateUser()
        {
            if (!string.IsNullOrEmpty(Username) && !string.IsNullOrEmpty(Password))
            {
                DoLogin(Username, Password);
                return;
            }

            MvxMessenger.Publish(new EnterLoginDetailsMessage(this));
        }

        /// <summary>
        /// Runs fire-and-forget from the command, so nothing awaits it. IsLoggingIn marks progress
        /// for the UI and is cleared on every path.
        /// </summary>
        private async void DoLogin(string username, string password)
        {
            IsLoggingIn = true;
            
            username = username.Trim();            

            // Outside demo mode the trimmed username must equal LocationSettings.SecuritySystemId,
            // ignoring case. For example, " ABC12 " becomes "ABC12" and matches "abc12". A
            // mismatch shows the incorrect-credentials alert without contacting the server.
            if (!DemoDetector.IsDemoActive() && !LocationSettings.SecuritySystemId.ToLower().Equals(username.ToLower()))
            {
                IsLoggingIn = false;
                await AlertService.ShowAsync(LocalStrings.LoginErrorMessageTitle, LocalStrings.LoginIncorrectCredentialsErrorMessage, LocalStrings.GenericOK);
                return;
            }

            // Passes the trimmed username and password together with fixed extra arguments.
            var result = await BackgroundAuthenticationService.BackgroundCreateSecuritySession(username, password, "1", "");

            if (result.Status == ResponseStatus.Completed)
            {
                // The login is recorded as successful before the content code is examined.
                OnLoginFinished(result.Status, null, true);
                
                // Clears the form so the entered credentials do not stay on screen after a
                // completed request.
                Username = string.Empty;
                Password = string.Empty;
                
                // A code of -1 is handled as a partially registered account. The user may open the
                // web portal in the external browser, and the just-created session is logged out,
                // so the PIN view is not reached.
                if (result.Content.Code == -1)
                {
                    TrackSecurityLoginViewEvent("Security Account Partially Registered");
                    Alert.ShowYesNo(
                        LocalStrings.ErrorPartiallyRegisteredSecuritySystemTitle, 
                        LocalStrings.ErrorPartiallyRegisteredSecuritySystemMessage,
                        async () => {
                            await _browser.OpenAsync(SharedConfig.Instance.WebPortalLink, Xamarin.Essentials.BrowserLaunchMode.External);
                        });

                    await BackgroundAuthenticationService.SecurityLogout();
                }
                else
                {
                    ParentViewModel.ShowView(SecurityViewStatus.PinView);
                }
            }

            // Reached after a completed login too. A status that is neither Completed nor Error
            // only resets this flag.
            IsLoggingIn = false;

            if (result.Status == ResponseStatus.Error)
            {
                // Only the first error code is used. If ErrorResponse is null or empty, analytics
                // records "None" and no error alert is shown.
                ErrorCode? error = result.ErrorResponse?.Any() == true ? result.ErrorResponse[0].Code : (ErrorCode?)null;
                OnLoginFinished(result.Status, error, false);

                if (error.HasValue)
                {
                    await HandleSecurityLoginError(error.Value);
                }
            }
        }

        public MvxCommand OpenPasswordResetUrl => new MvxCommand(() =>
        {
            TrackSecurityLoginViewEvent("Open Forgot Password");
            // Appends the current location id as a path segment, giving link + "/" + id.
            Alert.ShowBrowser(SharedConfig.Instance.TcForgottenPasswordLink + "/" + LocationSettings.CurrentLocationID);
        });

        private void OnLoginFinished(ResponseStatus responseStatus, ErrorCode? errorCode, bool success)
        {
            var parameters = new Dictionary<string, string>
                    {
                        { "Successful", success.ToString() },
                        { "Response Status", responseStatus.ToString() },
                        { "Error Code", errorCode?.ToString() ?? "None" },
                    };

            TrackSecurityLoginViewEvent("Security Log In", parameters);
        }

        /// <summary>
        /// Extra parameters overwrite base keys with the same name instead of throwing on
        /// duplicates.
        /// </summary>
        private void TrackSecurityLoginViewEvent(string eventName, Dictionary<string, string> extraParameters = null)
        {
            var events = GetSecurityLoginViewEventParameters();
            if (extraParameters != null)
            {
                foreach (KeyValuePair<string, string> entry in extraParameters)
                {
                    events[entry.Key] = entry.Value;
                }
            }

            AppAnalyticsService.TrackEvent(eventName, events);
        }
        
        /// <summary>
        /// A new dictionary is built on each call, so merged extras never carry over between
        /// events.
        /// </summary>
        private Dictionary<string, string> GetSecurityLoginViewEventParameters()
        {
            return new Dictionary<string, string>
            {
                { "View", "SecurityLogin" },
                { "Language", Resources.TrackingParams.Shared.Values.Language }
            };
        }
    }
}
