/*
 * Decides at startup whether to sign in silently with stored OAuth credentials or to show the
 * login screen, then acts on the result of the token refresh. StartProcessing runs only once. With
 * stored credentials it calls AutoLogin, which checks the stored username and passes the refresh
 * token to DoLogin. DoLogin calls the authorisation facade and then either saves the new tokens or
 * chooses a screen or message from the first error code. A LoginCloseMessage subscription lets
 * another screen close this view model later, and a ShowLoginScreenMessage subscription opens the
 * login screen at any time.
 */
using System;
using MvvmCross.Platform;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Core.ViewModels;
using LocalDataStore.Interfaces;
using Lantalia.App.Core.Messages;
using Lantalia.App.Core.Services;
using Lantalia.DataServices.Facades.Interfaces;

namespace Lantalia.App.Core.ViewModels
{
	public class RootViewModel : BaseAuthenticationViewModel
	{
		/// <summary>
		/// Tokens are kept in fields because MvvmCross messenger subscriptions last only as long as
		/// their token is referenced.
		/// </summary>
		MvxSubscriptionToken _showLoginViewToken;
		MvxSubscriptionToken _autologinCloseToken;
		/// <summary>
		/// Makes repeated StartProcessing calls do nothing.
		/// </summary>
		bool _processingStarted;

		readonly IAnalyticsService _analyticsService;
		IAuthorisationFacade _authorisationFacade;

		public RootViewModel(IAnalyticsService analyticsService, IAuthorisationFacade authorisationFacade)
		{
		    _analyticsService = analyticsService;
            _authorisationFacade = authorisationFacade;

			// Subscribe to the 'Show login screen' message
            _showLoginViewToken = MvxMessenger.SubscribeOnMainThread<ShowLoginScreenMessage>(ShowLoginScreen);
        }

        public void StartProcessing()
        {
            if (!_processingStarted)
            {
                _processingStarted = true;

                if (LocalDataStore.HasCredentialsOAuth())
                {
                    AutoLogin();
                    // This subscription is made after AutoLogin has been started, and
                    // CloseAutoLogin removes it again.
                    _autologinCloseToken = MvxMessenger.SubscribeOnMainThread<LoginCloseMessage>(CloseAutoLogin);
                }
                else
                {
                    // Without stored credentials this view model closes and the login screen opens
                    // straight away.
                    Close(this);
                    ShowViewModel<LoginViewModel>();
                }
            }
        }

		void ShowLoginScreen(ShowLoginScreenMessage obj)
		{
			// Tells other subscribers to stop their auto-login handling before the login screen
			// opens.
			MvxMessenger.Publish(new AutoLoginStopSubscribingMessage(this));
			ShowViewModel<LoginViewModel>();
		}

	    public void CloseAutoLogin(LoginCloseMessage obj)
	    {
            // Clearing the token after unsubscribing means any later LoginCloseMessage is not
            // handled.
            MvxMessenger.Unsubscribe<LoginCloseMessage>(_autologinCloseToken);
	        _autologinCloseToken = null;
	        Close(this);
	    }

	    public void AutoLogin()
	    {
	        var storedCredentialsOAuth = LocalDataStore.GetStoredCredentialsOAuth();

            var refreshToken = storedCredentialsOAuth["refreshtoken"];

	        var username = storedCredentialsOAuth["username"];


	        // A placeholder or empty username goes to login unless a demo is active, in which case
	        // the refresh still goes ahead.
	        if (username == "email@domain.com" || String.IsNullOrEmpty(username))
	        {
                //go to login if an invalid email is stored
	                if (!DemoDetector.IsDemoActive())
                {
                    ShowViewModel<LoginViewModel>();
                    return;
	                }
	        }

	        DoLogin(refreshToken);
	    }

	    /// <summary>
	    /// Because it is async void, callers cannot await it or catch its exceptions. A status
	    /// other than Success or Failure changes nothing.
	    /// </summary>
	    private async void DoLogin(string refreshToken)
	    {
	        // Credentials are read again so the stored user id is available after a successful
	        // refresh.
	        var storedCredentialsOAuth = LocalDataStore.GetStoredCredentialsOAuth();
            NetworkActivityIndicatorManager.Instance.ShowiOSNetworkActivity(this);
	        var refreshTokenResult = await _authorisationFacade.RefreshAccessToken(refreshToken);
            // Passing incrementing: false reverses the indicator call made before the request.
            NetworkActivityIndicatorManager.Instance.ShowiOSNetworkActivity(this, incrementing: false);

	        if (refreshTokenResult.Status == ResponseStatus.Success)
	        {
	            MvxMessenger.Publish(new AnalyticsTrackEventMessage(this, "AutoLogin", "Re-AuthenticationSuccess"));
	            //refresh accesstoken and refreshtoken
	            LocalDataStore.UpdateTokens(refreshTokenResult.Content.RefreshToken, refreshTokenResult.Content.AccessToken);
	            // The new tokens are saved, and the access token and stored user id are also
	            // placed in the shared CoreConfigSettings.
	            CoreConfigSettings.AccessTokenInMemory = refreshTokenResult.Content.AccessToken;
	            CoreConfigSettings.UserId = storedCredentialsOAuth["userid"]; ;

	            //Update data onscreen
	            MvxMessenger.Publish(new LocationDataUpdateMessage(this));

                // The view model closes only after the data update message has been published.
                Close(this);
	        }
	        else if (refreshTokenResult.Status == ResponseStatus.Failure)
	        {
                // Only the first error entry is tracked and used to choose the path.
                MvxMessenger.Publish(new AnalyticsTrackEventMessage(this, "API Request", "Error:", refreshTokenResult.ErrorResponse[0].Code.ToString()));

	            switch (refreshTokenResult.ErrorResponse[0].Code)
	            {
	                case ErrorCode.TermsAndConditionsNotAccepted:
	                    ShowEulaViewIfNotShowing();
	                    //closing autologin is done when user accepts eula response
	                    break;
	                case ErrorCode.SystemUnavailable:
                        Close(this);
	                    ShowViewModel<MaintenanceModeViewModel>();
	                    break;
                    // An expired token is tracked as a login time-out before the timed-out message
                    // is sent.
                    case ErrorCode.TokenExpired:
                        MvxMessenger.Publish(new AnalyticsTrackEventMessage(this, "Login", "LoginTimeOut"));
                        MvxMessenger.Publish(new TimedOutMessage(this));
                        //closing autologin is done when user dismisses time out screen
	                    break;
	                case ErrorCode.AccountLockedDueToTooManyAttempts:
                        MvxMessenger.Publish(new LoginTooManyAttemptsMessage(this));
	                    // The view model closes unless IIsAndroidService can be resolved; on
	                    // Android it stays open.
	                    if (!Mvx.CanResolve<IIsAndroidService>())
	                    {
	                        Close(this);
	                    }
	                    break;
                    // Credential and password-age errors share one path: close except on Android,
                    // then publish AutoLoginFailedMessage.
                    case ErrorCode.InvalidUserCredentials:
                    case ErrorCode.Invalid_credentials:
                    case ErrorCode.PasswordAgeExceedsMaximum:
                    case ErrorCode.APF_LA_PasswordAgeExceedsMaximum:
                    case ErrorCode.GW_LA_PasswordAgeExceedsMaximum:
                    case ErrorCode.GW_PasswordAgeExceedsMaximum:
                        if (!Mvx.CanResolve<IIsAndroidService>())
                        {
                            Close(this);
                        }
                        MvxMessenger.Publish(new AutoLoginFailedMessage(this));
	                    break;
                    // Any other error code closes the view model, reports the status to analytics
                    // and shows the generic error screen.
                    default:
                        Close(this);
                        _analyticsService.AnalyticsFailureMessage(this, refreshTokenResult.Status);
	                    ShowViewModel<ErrorRequestViewModel>();
	                    break;
	                
	            }   
	        }
	    }

	}
}
