/*
 * Base for view models that must keep an OAuth session alive. When a call fails,
 * ReautheticatedInBackground takes the stored refresh token and asks the background authentication
 * service for new tokens. On success it runs the caller's API call again while the static
 * RetryAPICall flag is set. Token pairs the server returns with a response are written through
 * UpdateOAuthTokensIfValid to memory and local storage. When refresh is impossible,
 * HandleUnAuthorisedError sends the user back to login.
 */
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using MvvmCross.Core.ViewModels;
using Jallavik.LocalDataStore;
using Lantalia.App.Core.Services;
using Lantalia.App.Core.Services.Config;
using Lantalia.DataServices.Facades.Models.Enums;

namespace Lantalia.App.Core.ViewModels
{
    public class BaseAuthenticationViewModel : BaseViewModel
    {
        protected readonly ICoreConfigSettingsService CoreConfigSettings;
        protected readonly ILocalDataStore LocalDataStore;
		/// <summary>
		/// Not readonly because both ReautheticatedInBackground overloads replace it with a fresh
		/// Mvx resolution on each call.
		/// </summary>
		protected IBackgroundAuthenticationService BackgroundAuthenticationService;

        /// <summary>
        /// Static, so every view model shares one value. It is true only while a retried call is
        /// running, and HandleUnAuthorisedError clears it.
        /// </summary>
        protected static bool RetryAPICall;

        /// <summary>
        /// Resolves the three services from the global Mvx container instead of an injected
        /// container.
        /// </summary>
        public BaseAuthenticationViewModel()
        {
            BackgroundAuthenticationService = Mvx.Resolve<IBackgroundAuthenticationService>();
            CoreConfigSettings = Mvx.Resolve<ICoreConfigSettingsService>();
            LocalDataStore = Mvx.Resolve<ILocalDataStore>();
        }

        public BaseAuthenticationViewModel(IBaseIoCContainer baseIoCContainer)
            : base(baseIoCContainer)
        {
            BackgroundAuthenticationService = baseIoCContainer.BackgroundAuthenticationService;
            CoreConfigSettings = baseIoCContainer.CoreConfigSettingsService;
            LocalDataStore = baseIoCContainer.LocalDataStore;
        }

        /// <summary>
        /// Tells the user why the security system refused the login or the session refresh.
        /// </summary>
        protected async Task HandleSecurityLoginError(ErrorCode errorCode)
        {
            string message;
            // Any code other than the two named ones falls back to the generic server error text.
            switch (errorCode)
            {
                case ErrorCode.InvalidUserCredentials:
                    message = Resources.LocalStrings.LocalStrings.LoginIncorrectCredentialsErrorMessage;
                    break;
                case ErrorCode.AccountLockedDueToTooManyAttempts:
                    message = Resources.LocalStrings.LocalStrings.SecurityTooManyAttemptsErrorMessage;
                    break;
                default:
                    message = Resources.LocalStrings.LocalStrings.GenericServerErrorMessage;
                    break;
            }

            await AlertService.ShowAsync(Resources.LocalStrings.LocalStrings.LoginErrorMessageTitle, message, Resources.LocalStrings.LocalStrings.GenericOK);
        }

        /// <summary>
        /// Returns true only when a refresh token was stored, the refresh succeeded and the retried
        /// call finished. If there are no credentials, no refresh token, or the refresh fails, it
        /// returns false without running methodCall. The retry gets the same quickaction and
        /// dateTime the first attempt used.
        /// </summary>
        protected async Task<bool> ReautheticatedInBackground(QuickActionType quickaction, DateTime? dateTime, Func<QuickActionType, DateTime?, Task> methodCall, bool callLocationUpdate = false)
		{
			BackgroundAuthenticationService = Mvx.Resolve<IBackgroundAuthenticationService>();
            var credentialsOAuth = LocalDataStore.GetStoredCredentialsOAuth();

			var gotRefreshedToken = false;

			if (credentialsOAuth != null && credentialsOAuth["refreshtoken"] != null)
			{
				var refreshToken = credentialsOAuth["refreshtoken"];
				gotRefreshedToken = await BackgroundAuthenticationService.BackgroundRefreshAccessToken(refreshToken, callLocationUpdate);
			}

			if (gotRefreshedToken)
			{
				// Set around the retry so any code reading the shared flag during methodCall can
				// tell this is a second attempt.
				RetryAPICall = true;
                await methodCall(quickaction, dateTime);
				RetryAPICall = false;
                return true;
			}

		    return false;
		}


        /// <summary>
        /// Clears the retry flag and marks the refresh token expired on LoginViewModel before
        /// navigating. With delayLogin true the login comes from PresentTouchLogin, which only acts
        /// when IIsAndroidService cannot be resolved, so on Android no login is shown from here.
        /// </summary>
        protected virtual void HandleUnAuthorisedError(bool delayLogin = false)
		{
            RetryAPICall = false;
            LoginViewModel.RefreshTokenExpired = true;

		    if (delayLogin)
		    {
                PresentTouchLogin();
		    }
		    else
		    {
		        ShowViewModel<LoginViewModel>();
		    }
		}

        /// <summary>
        /// Does nothing unless valid. Otherwise it keeps the access token in memory, then updates
        /// the stored pair if credentials exist. If none exist it creates a new record with the
        /// configured UserId and an empty final argument.
        /// </summary>
        protected virtual void UpdateOAuthTokensIfValid(bool valid, string refreshToken, string accessToken)
		{
			if (!valid) return;

			CoreConfigSettings.AccessTokenInMemory = accessToken;

			if (LocalDataStore.HasCredentialsOAuth())
			{
				LocalDataStore.UpdateTokens(refreshToken, accessToken);
			}
			else
			{
				LocalDataStore.StoreCredentialsOAuth(refreshToken, accessToken, CoreConfigSettings.UserId, string.Empty); 
			}

			Mvx.Trace("||||||||||||||||| REFRESH TOKEN AND ACCCESS TOKEN REVOKED - LocalStore Content : " + LocalDataStore.GetStoredCredentialsOAuth());
		}

		/// <summary>
		/// Applies the token pair a response carried when the server reauthenticated during that
		/// request.
		/// </summary>
		protected virtual void UpdateOAuthTokensIfRequired<T>(ResponseData<T> responseData)
		{
			UpdateOAuthTokensIfValid(responseData.IsReauthenticated, responseData.ReauthenticatedRefreshToken, responseData.ReauthenticatedAccessToken);
		}

        /// <summary>
        /// Acts only where IIsAndroidService resolves, and not while the login screen is visible.
        /// During initialisation it shows RootViewModel even without stored credentials, then
        /// clears App.IsInitialising. For example, the first call at startup with no credentials
        /// goes to Root, and a later call with no credentials goes to Login.
        /// </summary>
        public void AndroidAuthCredentialsTest()
        {
            if (!Mvx.CanResolve<IIsAndroidService>())
            {
                return;
            }

            if (LoginViewModel.IsLoginCurrentlyVisible)
            {
                return;
            }
            var androidValid = LocalDataStore.HasCredentialsOAuth();
            if (!androidValid && !App.IsInitialising)
            {
                ShowViewModel<LoginViewModel>();
            }
            else
            {
                ShowViewModel<RootViewModel>();
            }
            App.IsInitialising = false;
        }

        /// <summary>
        /// Same refresh-then-retry flow for a callback that takes no arguments.
        /// </summary>
        protected async Task<bool> ReautheticatedInBackground(Func<Task> methodCall, bool callLocationUpdate = false)
        {
            BackgroundAuthenticationService = Mvx.Resolve<IBackgroundAuthenticationService>();
            var credentialsOAuth = LocalDataStore.GetStoredCredentialsOAuth();

            var gotRefreshedToken = false;

            if (credentialsOAuth != null && credentialsOAuth["refreshtoken"] != null)
            {
                var refreshToken = credentialsOAuth["refreshtoken"];
                gotRefreshedToken = await BackgroundAuthenticationService.BackgroundRefreshAccessToken(refreshToken, callLocationUpdate);
            }

            if (gotRefreshedToken)
            {
                RetryAPICall = true;
                await methodCall();
                RetryAPICall = false;
            }
            else
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// async void, so callers cannot await it. When IIsAndroidService is not resolvable it
        /// waits 700 ms and then shows login; on Android it does nothing.
        /// </summary>
        protected async void PresentTouchLogin()
        {
            if (!Mvx.CanResolve<IIsAndroidService>())
            {
                await Task.Delay(700);
                ShowViewModel<LoginViewModel>();
            }
        }
    }
}
