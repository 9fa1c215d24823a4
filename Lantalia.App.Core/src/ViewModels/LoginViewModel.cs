/*
 * Runs the login screen. It holds the entered username and password, enables login only when both
 * are non-empty, and trades them through the authorisation facade for OAuth tokens that are then
 * stored. Moving between demo and live services works by re-registering whole assemblies of types
 * in the MvvmCross IoC container and then re-resolving the authorisation facade field, so the next
 * login uses the new implementation. Results go out as messenger messages: a failed login maps its
 * first error code to a message, alert or navigation. A EULA error waits for an
 * AcceptedEulaMessage before retrying, and a LoginCloseMessage closes the screen.
 */
namespace Lantalia.App.Core.ViewModels
{
    using System;
    using System.Linq;
    using System.Reflection;
    using MvvmCross.Platform;
    using MvvmCross.Platform.IoC;
    using MvvmCross.Plugins.Messenger;
    using Lantalia.DataServices.Facades.Demo.AppFacade;
    using Lantalia.DataServices.Facades.Interfaces;
    using Lantalia.DataServices.Facades.Models.Enums;
    using Lantalia.DataServices.Facades.Models.Models;
    using Lantalia.DataServices.Facades.Models.RequestResponses.Shared;
    using Lantalia.DataServices.Facades.Lantalia.AppFacade;
    using Messages;
    using NetworkConnection.Fake;
    using Services;
    using Enums;
    using CacheManager;
    using Lantalia.App.Core;
    using Lantalia.DataServices.Facades.Models;

    /// <summary>
    /// Loginview model.
    /// </summary>
    public class LoginViewModel : BaseAuthenticationViewModel
    {
        public static bool LoggingOutStarted = false;
        private readonly IAnalyticsService _analyticsService;
        /// <summary>
        /// Not readonly because ResetDefaultServices and UseDemoData both replace it with the
        /// facade resolved after their new registrations.
        /// </summary>
        private IAuthorisationFacade _authorisationFacade;
        private readonly IAlert _alert;
        /// <summary>
        /// Static, so it is shared by every instance: set true by Start and by EulaResponse, and
        /// set false once CloseLogin runs.
        /// </summary>
        public static bool IsLoginCurrentlyVisible = false;
        /// <summary>
        /// When set before construction, the constructor logs one forced re-authentication event
        /// and clears the flag, so the next instance does not log it again.
        /// </summary>
        public static bool RefreshTokenExpired = false;
        private IScheduleCacheService _scheduleCacheService;
        /// <summary>
        /// Kept so CloseLogin can unsubscribe; null means there is no live subscription, which
        /// EulaResponse checks before subscribing again.
        /// </summary>
        private MvxSubscriptionToken _loginCloseToken;
        /// <summary>
        /// Only non-null while a EULA answer is awaited after HandleLoginError; EulaResponse
        /// unsubscribes and clears it.
        /// </summary>
        private MvxSubscriptionToken _eulaResponseToken;
        private string _username;
        private string _password;
        private bool _allowLogin;
        private bool _isLoggingIn;
        /// <summary>
        /// Once set, the browser commands and further demo clicks return early until Start or
        /// ResetLogin clears it.
        /// </summary>
        private bool _isDemoClicked;

        public LoginViewModel(
            IAnalyticsService analyticsService, 
            IAuthorisationFacade authorisationFacade, 
            IAlert alert, IScheduleCacheService scheduleCacheService)
        {
            _scheduleCacheService = scheduleCacheService;

            _analyticsService = analyticsService;
            _authorisationFacade = authorisationFacade;
            _alert = alert;

            _isDemoClicked = false;

            // Set through the properties so bound views get change notifications and start with
            // login disabled and no busy state.
            AllowLogin = false;
            IsLoggingIn = false;

            // With demo active, the live registrations return and _authorisationFacade is
            // re-resolved, replacing the facade injected through the constructor.
            if (DemoDetector.IsDemoActive())
            {
                // Enforce reset of default services if the demo mode was active in the app.
                ResetDefaultServices();

                // This is used for cases where the user is in demo mode and entered the login screen to go to the real service
                // Clear credential data for login view re-entry
                App.ClearCredentialsAppData();
            }

            if (this.LocalDataStore.HasCredentialsOAuth())
            {
                // Clear credential data for login view re-entry
                App.ClearCredentialsAppData();
            }

            // The network receiver is unregistered while the form is shown; DoLogin publishes
            // RegisterNetworkReceiverMessage after each token request.
            MvxMessenger.Publish(new UnRegsiterNetworkReceiverMessage(this));
            // Subscribed on the main thread so CloseLogin runs where Close and bound property
            // changes take place; the token allows a later unsubscribe.
            _loginCloseToken = MvxMessenger.SubscribeOnMainThread<LoginCloseMessage>(CloseLogin);

            DebugLoginCredentials(UserLogin.ProdDelilah);

            // Consumes the static flag: the analytics event fires once, and the reset stops later
            // instances from repeating it.
            if (RefreshTokenExpired)
            {
                MvxMessenger.Publish(new AnalyticsTrackEventMessage(this, "Login", "ForceReauthentication", "RefreshTokenExpired"));
                RefreshTokenExpired = false;
            }
        }

        /// <summary>
        /// Each call registers every creatable type ending in "Facade" or "Api" from the live
        /// assemblies as a lazy singleton against its interfaces, overriding the demo registrations
        /// from UseDemoData.
        /// </summary>
        private void ResetDefaultServices()
        {
            // Reset the facade assembly
            Mvx.RegisterAsLazySingleton(typeof(Lantalia.DataServices.Facades.Lantalia.AppFacade.LocationFacade).GetTypeInfo().Assembly.
                CreatableTypes().
                EndingWith("Facade").
                AsInterfaces());

            Mvx.RegisterAsLazySingleton(typeof(Honeywell.DataServices.Tc.FacadeApi.SecurityAuthorisationFacade).GetTypeInfo().Assembly.
                CreatableTypes().
                EndingWith("Facade").
                AsInterfaces());

            // Reset the API instances with the live weather api assembly
            Mvx.RegisterAsLazySingleton(typeof(Jallavik.Weather.OpenWeatherMap.WeatherForcastApi).GetTypeInfo().Assembly.
                CreatableTypes().
                EndingWith("Api").
                AsInterfaces());

            // Reset the Authorisation facade assembly
            Mvx.RegisterAsLazySingleton(typeof(Lantalia.DataServices.Facades.Lantalia.AppFacade.AuthorisationFacade).GetTypeInfo().Assembly.
                CreatableTypes().
                EndingWith("Facade").
                AsInterfaces());

            // Must come after the registrations above; resolving earlier would return the facade
            // from the previous registrations.
            _authorisationFacade = Mvx.Resolve<IAuthorisationFacade>();

            // Only the type named exactly BackgroundAuthenticationService is re-registered, so its
            // next resolution builds a fresh lazy instance instead of reusing one created under
            // the previous registrations.
            Mvx.RegisterAsLazySingleton(typeof(BackgroundAuthenticationService).GetTypeInfo().Assembly.
                CreatableTypes().
                Where(t => t.Name.Equals("BackgroundAuthenticationService")).
                AsInterfaces());
            // Drops schedule data cached while the demo services were in use.
            _scheduleCacheService.ClearCache();

            // App demo mode change - send confirmation messages 
            MvxMessenger.Publish(new DemoModeMessagePlatformNetworkReset(this));
            MvxMessenger.Publish(new DemoModeMessage(this, false));  // registers network receiver in platform
        }

        private void DebugLoginCredentials(UserLogin userlogin)
        {
        }

        /// <summary>
        /// True from a demo click until the next Start or ResetLogin.
        /// </summary>
        public bool IsDemoClicked => _isDemoClicked;

        /// <summary>
        /// Back on the login screen after the demo was chosen: the live services return, as when
        /// the screen is made in demo mode, and the form takes input again.
        /// </summary>
        public void ResetLogin()
        {
            if (DemoDetector.IsDemoActive())
            {
                ResetDefaultServices();
                App.ClearCredentialsAppData();
            }
            // Clearing both flags re-enables the demo, password-reset and account-creation
            // commands, which return early while either flag is set.
            _isDemoClicked = false;
            IsLoggingIn = false;
        }

        /// <summary>
        /// Clears the busy and demo flags each time the view model starts, so a screen shown again
        /// after a demo or a login attempt accepts input, then continues with the base start.
        /// </summary>
        public override void Start()
        {
            IsLoginCurrentlyVisible = true;
            IsLoggingIn = false;
            _isDemoClicked = false;

            base.Start();
        }

        /// <summary>
        /// Each set raises its own change notification and then recomputes AllowLogin, so the login
        /// button follows both fields as the user types.
        /// </summary>
        public string Username
        {
            get
            {
                return _username;
            }

            set
            {
                _username = value;
                this.RaisePropertyChanged(() => Username);
                UpdateLoginStatus();
            }
        }

        public string Password
        {
            get
            {
                return _password;
            }

            set
            {
                _password = value;
                this.RaisePropertyChanged(() => Password);
                UpdateLoginStatus();
            }
        }

        public bool AllowLogin
        {
            get
            {
                return _allowLogin;
            }

            set
            {
                _allowLogin = value;
                this.RaisePropertyChanged(() => AllowLogin);
            }
        }

        public bool IsLoggingIn
        {
            get
            {
                return _isLoggingIn;
            }

            set
            {
                _isLoggingIn = value;
                this.RaisePropertyChanged(() => IsLoggingIn);
            }
        }

        /// <summary>
        /// Null and empty both count as missing, but whitespace does not: a Password of a single
        /// space together with any username makes AllowLogin true.
        /// </summary>
        public virtual void UpdateLoginStatus()
        {
            if (!String.IsNullOrEmpty(Username) && !String.IsNullOrEmpty(Password))
            {
                AllowLogin = true;
            }
            else
            {
                AllowLogin = false;
            }
        }

        /// <summary>
        /// Each get builds a new command; the click event is published after DoValidateUser
        /// returns, which for a login is when DoLogin reaches its first await, not when the login
        /// finishes.
        /// </summary>
        public MyCommand ValidateUser
        {
            get
            {
                return new MyCommand(() =>
                {
                    DoValidateUser();
                    MvxMessenger.Publish(new AnalyticsTrackEventMessage(this, "Login", "On click", "LoginButtonClick"));
                });
            }
        }

        /// <summary>
        /// Checks the fields itself instead of relying on AllowLogin; when either field is missing,
        /// EnterLoginDetailsMessage asks the view to prompt for the details.
        /// </summary>
        private void DoValidateUser()
        {
            if (!String.IsNullOrEmpty(Username) && !String.IsNullOrEmpty(Password))
            {
                DoLogin(Username, Password);
            }
            else
            {
                MvxMessenger.Publish(new EnterLoginDetailsMessage(this));
            }
        }

        /// <summary>
        /// The busy flag goes on and the schedule cache is cleared before the token request, and
        /// the activity indicator is shown only around the await. On success IsLoggingIn stays
        /// true; CloseLogin clears it after its delay, while HandleLoginError clears it on failure.
        /// </summary>
        private async void DoLogin(string username, string password)
        {
            IsLoggingIn = true;
            _scheduleCacheService.ClearCache();

            NetworkActivityIndicatorManager.Instance.ShowiOSNetworkActivity(this, true);

            var response = await _authorisationFacade.GetRefreshAndAccessTokensFromCredentials(username, password);
            NetworkActivityIndicatorManager.Instance.ShowiOSNetworkActivity(this, false);
            // The flag is true only when demo is active and no OAuth credentials are stored yet;
            // credentials are saved further down, so a first demo login sends true.
            this.MvxMessenger.Publish(new RegisterNetworkReceiverMessage(this, (DemoDetector.IsDemoActive() && !this.LocalDataStore.HasCredentialsOAuth())));

            if (response.Status == ResponseStatus.Success)
            {
                this.MvxMessenger.Publish(new AnalyticsTrackEventMessage(this, "Login", "LoginSuccess"));
                // Refresh token, access token, user id and username go to the local store, while
                // the access token and user id are also kept in config settings for use in the
                // running session.
                this.LocalDataStore.StoreCredentialsOAuth(response.Content.RefreshToken, response.Content.AccessToken, response.Content.UserId, username);
                this.CoreConfigSettings.AccessTokenInMemory = response.Content.AccessToken;
                this.CoreConfigSettings.UserId = response.Content.UserId;
                this.MvxMessenger.Publish(new LocationDataUpdateMessage(this));
            }
            else if (response.Status == ResponseStatus.Failure)
            {
                // Only the first error in the response decides how the failure is handled.
                HandleLoginError(response.ErrorResponse[0].Code);
            }
        }

        /// <summary>
        /// Unsubscribes first so the handler runs only once per EULA prompt; a later
        /// AcceptedEulaMessage is then ignored until HandleLoginError subscribes again.
        /// </summary>
        public void EulaResponse(AcceptedEulaMessage obj)
        {
            if (_eulaResponseToken != null)
            {
                MvxMessenger.Unsubscribe<AcceptedEulaMessage>(_eulaResponseToken);
                _eulaResponseToken = null;
            }

            // continue with the login process if Eula has been accepted
            if (obj.Accepted)
            {
                // The close subscription may already be gone after an earlier CloseLogin, so it is
                // restored before retrying; otherwise a successful retry could not close the
                // screen.
                if (_loginCloseToken == null)
                    _loginCloseToken = MvxMessenger.SubscribeOnMainThread<LoginCloseMessage>(CloseLogin);

                IsLoggingIn = true;
                IsLoginCurrentlyVisible = true;
                // Retries with the fields as they stand now, which the user may have changed while
                // the EULA was shown.
                DoLogin(Username, Password);
            }
            else
            {
                IsLoggingIn = false;
                IsLoginCurrentlyVisible = true;            
            }
        }

        /// <summary>
        /// Unsubscribing first means a repeated close message cannot close the screen twice, and
        /// the busy flag stays true for 500 ms after the close.
        /// </summary>
        public async void CloseLogin(LoginCloseMessage obj)
        {
            // Un register the Close login message subscription
            if (_loginCloseToken != null)
            {
                MvxMessenger.Unsubscribe<LoginCloseMessage>(_loginCloseToken);
                _loginCloseToken = null;
            }

            // close the Login view
            Close(this);

            IsLoginCurrentlyVisible = false;

            // add a slight delay allowing the Dashboard to appear so that the user only sees the Wait cursor (driven by IsLoggingIn flag)
            await System.Threading.Tasks.Task.Delay(500);
            IsLoggingIn = false;
        }
       
        /// <summary>
        /// Every code is logged to analytics by name before the switch, and IsLoggingIn is reset
        /// after every case, including those that close the screen.
        /// </summary>
        private void HandleLoginError(ErrorCode code)
        {
            MvxMessenger.Publish(new AnalyticsTrackEventMessage(this, "API Request", "Error:", code.ToString()));

            switch (code)
            {
                case ErrorCode.ERR_LANTALIA_MUST_ACCEPT_EULA:
                    // The token is kept so EulaResponse can drop this subscription once the user
                    // answers; the login screen stays open meanwhile.
                    _eulaResponseToken = MvxMessenger.SubscribeOnMainThread<AcceptedEulaMessage>(EulaResponse);
                    ShowEulaViewIfNotShowing();
                    break;

                // Here, as in the unreachable case, the login screen is closed before the next
                // view model is shown.
                case ErrorCode.ERR_API_ENDPOINT_NOT_FOUND:
                    Close(this);
                    ShowViewModel<MaintenanceModeViewModel>();
                    break;

                case ErrorCode.ERR_API_ENDPOINT_UNAVAILABLE:
                    MvxMessenger.Publish(new AnalyticsTrackEventMessage(this, "Login", "LoginTimeOut"));
                    MvxMessenger.Publish(new TimedOutMessage(this));
                    break;

                case ErrorCode.ERR_LANTALIA_USER_SERVICE_ACCESS_FAILED_TOO_MANY_TIMES:
                    MvxMessenger.Publish(new LoginTooManyAttemptsMessage(this));
                    break;

                case ErrorCode.ERR_USER_ACCESS_DENIED:
                case ErrorCode.ERR_USER_INVALID_AUTHORISATION:
                case ErrorCode.Invalid_credentials:
                    MvxMessenger.Publish(new AnalyticsTrackEventMessage(this, "Login", "LoginFailure"));
                    MvxMessenger.Publish(new AccessFailedMessage(this));
                    break;

                case ErrorCode.ERR_USER_NOT_ACTIVATED:
                    MvxMessenger.Publish(new AccountNotActivatedMessage(this));
                    break;

                case ErrorCode.ERR_API_ENDPOINT_UNREACHABLE:
                    Close(this);
                    _analyticsService.AnalyticsFailureMessage(this, ResponseStatus.Failure);
                    ShowViewModel<ErrorRequestViewModel>();
                    break;

                default:
                    MvxMessenger.Publish(new ServerErrorMessage(this));
                    // Resolves IAlert from the container here instead of using the injected
                    // _alert.
                    Mvx.Resolve<IAlert>().ShowAlert("GenericServerErrorMessageTitle", "GenericServerErrorMessage", Lantalia.App.Core.Enums.AlertPopupType.OK);
                    break;
            }

            IsLoggingIn = false;
        }

        /// <summary>
        /// Shared by the password-reset and account-creation commands; analyticsTag tells them
        /// apart in analytics, and alertType selects the popup variant.
        /// </summary>
        private void ShowGenericBrowserAlert(string msg, string analyticsTag, AlertPopupType alertType)
        {
            _alert.ShowAlert("GenericOpenInBrowserMessageTitle", msg, alertType);

            MvxMessenger.Publish(new AnalyticsTrackEventMessage(
                this,
                "Login",
                "On click",
                analyticsTag));
        }

        /// <summary>
        /// Ignored while a demo has been chosen or a login is running.
        /// </summary>
        public MyCommand OpenPasswordResetUrl
        {
            get
            {
                return new MyCommand(() =>
                {
                    if (this._isDemoClicked || this._isLoggingIn)
                        return;

                    ShowGenericBrowserAlert("GenericOpenBrowserMessage", "LoginForgottenPasswordClick", AlertPopupType.OKCancelForgottenPassword);
                });
            }
        }

        /// <summary>
        /// Ignored under the same conditions as OpenPasswordResetUrl.
        /// </summary>
        public MyCommand CreateAccount
        {
            get
            {
                return new MyCommand(() =>
                {
                    if (this._isDemoClicked || this._isLoggingIn)
                        return;

                    ShowGenericBrowserAlert("GenericOpenBrowserMessage", "LoginAccountCreationClick", AlertPopupType.OKCreateAccount);
                });
            }
        }

        /// <summary>
        /// The order matters: the demo flag is set first so repeated taps return early. The fake
        /// network, demo weather and demo services are registered before the demo facades, and
        /// _authorisationFacade is re-resolved only after those registrations.
        /// </summary>
        public MyCommand UseDemoData
        {
            get
            {
                return new MyCommand(() =>
                {
                    if (this._isDemoClicked || this._isLoggingIn)
                        return;
                    
                    this._isDemoClicked = true;

                    MvxMessenger.Publish(new AnalyticsTrackEventMessage(
                        this,
                        "Login",
                        "On click",
                        "LoginDemoButtonClick"));

                    _alert.ShowAlert("LoginDemoModeButton", "LoginDemoModeMessage", AlertPopupType.OKForegroundPersistent);

                    // Clears schedule data cached from the live services before the switch.
                    _scheduleCacheService.ClearCache();

                    // Change network connection service to the fake one
                    Mvx.RegisterAsLazySingleton(typeof(NetworkConnectionFake).GetTypeInfo().Assembly.
                        CreatableTypes().
                        StartingWith("NetworkConnection").
                        AsInterfaces());
                    
                    // Change Weather API service
                    Mvx.RegisterAsLazySingleton(typeof(Jallavik.Weather.Demo.WeatherForcastApi).GetTypeInfo().Assembly.
                        CreatableTypes().
                        EndingWith("Api").
                        AsInterfaces());

                    // Registers every creatable type ending in "Service" from DemoService's
                    // assembly, not only the demo service.
                    Mvx.RegisterAsLazySingleton(typeof(DemoService).GetTypeInfo().Assembly.
                     CreatableTypes().
                     EndingWith("Service").
                     AsInterfaces());

                    // Just need to call IDemoService to set up singleton values
                    Mvx.Resolve<IDemoService>();

                    // Activate the demo Authorisation facade assembly
                    Mvx.RegisterAsLazySingleton(typeof(Lantalia.DataServices.Facades.Demo.AppFacade.AuthorisationFacade).GetTypeInfo().Assembly.
                        CreatableTypes().
                        Where(t => t.Name.EndsWith("Facade")).
                        AsInterfaces());
                    
                    Mvx.RegisterAsLazySingleton(typeof(Honeywell.DataServices.Tc.FacadeDemo.SecurityAuthorisationFacade).GetTypeInfo().Assembly.
                        CreatableTypes().
                        EndingWith("Facade").
                        AsInterfaces());

                    // Must follow the demo facade registrations above so that DoLogin calls the
                    // demo facade.
                    _authorisationFacade = Mvx.Resolve<IAuthorisationFacade>();

                    // Re-registered so the next resolution builds a fresh instance under the demo
                    // registrations.
                    Mvx.RegisterAsLazySingleton(typeof(BackgroundAuthenticationService).GetTypeInfo().Assembly.
                        CreatableTypes().
                        Where(t => t.Name.Equals("BackgroundAuthenticationService")).
                        AsInterfaces());

                    // App demo mode change - send confirmation messages 
                    MvxMessenger.Publish(new DemoModeMessage(this, true));  // registers network receiver in platform
                    
                    // Demo login will not contact the api service so we will just overwrite username and password vars here
                    Username = "email@domain.com";
                    Password = "1234567890";
                    
                    // Empty strings are passed instead of the fields; the assignments above only
                    // fill the form and, through the setters, set AllowLogin to true.
                    DoLogin(string.Empty, string.Empty);
                });
            }
        }
    }
}
