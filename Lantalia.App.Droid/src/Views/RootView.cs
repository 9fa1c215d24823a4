/*
 * Hosts the root screen as a portrait activity that is kept out of the back stack, and reacts to
 * login and server events sent through the MvvmCross messenger. Each resume subscribes five
 * main-thread handlers and starts the view model's processing. Each pause, or an
 * AutoLoginStopSubscribingMessage, removes those handlers again through the token fields. Server
 * errors and too many login attempts show an alert and then publish close-login and show-login
 * messages, while a failed auto-login publishes show-login and stop-subscribing messages and
 * deletes the local database.
 */
namespace Lantalia.App.Droid.Views
{
    using Android.App;
    using Android.Content.PM;
    using Android.OS;
    using MvvmCross.Platform;
    using MvvmCross.Platform.Droid.Platform;
    using MvvmCross.Platform.Exceptions;
    using MvvmCross.Plugins.Messenger;
    using Jallavik.LocalDataStore;
    using Jallavik.Plugin.Alert.Abstractions;
    using Lantalia.App.Core.Helpers;
    using Lantalia.App.Core.Messages;
    using Lantalia.App.Core.Resources.LocalStrings;
    using Lantalia.App.Core.ViewModels;
    using MvvmCross.Droid.Views;

    /// <summary>
    /// NoHistory drops the activity from the back stack once the user leaves it, so returning needs
    /// a new instance.
    /// </summary>
    [Activity(NoHistory = true, ScreenOrientation = ScreenOrientation.Portrait)]
    public class RootView : MvxActivity
    {
        /// <summary>
        /// Set only by ConnectivityCheckSetup.
        /// </summary>
        Activity _topActivity;
        IMvxMessenger _messenger;
        /// <summary>
        /// Each token is non-null only while its subscription is active, and StopSubscribing relies
        /// on that to unsubscribe at most once.
        /// </summary>
        MvvmCross.Plugins.Messenger.MvxSubscriptionToken _serverErrorToken;
        MvvmCross.Plugins.Messenger.MvxSubscriptionToken _loginFailedToken;
        MvvmCross.Plugins.Messenger.MvxSubscriptionToken _stopSubscribingToken;
        MvvmCross.Plugins.Messenger.MvxSubscriptionToken _tooManyLoginAttemptsToken;
        MvvmCross.Plugins.Messenger.MvxSubscriptionToken _timeOutLoginToken;

        /// <summary>
        /// Stores the current top activity, which need not be this one. When there is none, it
        /// throws MvxException and _topActivity stays null.
        /// </summary>
        public void ConnectivityCheckSetup()
        {
            var activityService = Mvx.Resolve<IMvxAndroidCurrentTopActivity>();
            _topActivity = activityService.Activity;
            if (_topActivity == null)
            {
                throw new MvxException("Cannot get current top activity");
            }
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            SetContentView(Resource.Layout.View_Root);
            // Resolved once here because OnResume and OnPause use it in every cycle.
            _messenger = Mvx.Resolve<IMvxMessenger>();
        }

        protected override void OnResume()
        {
            base.OnResume();
            ((RootViewModel)ViewModel).IsVisible = true;
            // Zero resource ids turn off the transition animation for this resume.
            OverridePendingTransition(0, 0);

            // Subscribing here and unsubscribing in OnPause means these messages are handled only
            // while the activity is in the foreground. SubscribeOnMainThread runs the handlers on
            // the UI thread.
            _serverErrorToken = _messenger.SubscribeOnMainThread<ServerErrorMessage>(ServerError);
            _loginFailedToken = _messenger.SubscribeOnMainThread<AutoLoginFailedMessage>(msg => LoginFailed(msg));
            _stopSubscribingToken = _messenger.SubscribeOnMainThread<AutoLoginStopSubscribingMessage>(msg => StopSubscribing(msg));
            _tooManyLoginAttemptsToken = _messenger.SubscribeOnMainThread<LoginTooManyAttemptsMessage>(LoginTooManyAttempts);
            _timeOutLoginToken = _messenger.SubscribeOnMainThread<TimedOutMessage>(LoginTimeOut);

            // StartProcessing runs after the handlers are subscribed, so messages it publishes
            // during this resume have a subscriber.
            if (ViewModel != null)
            {
                ((RootViewModel)ViewModel).StartProcessing();
            }
        }

        protected override void OnPause()
        {
            base.OnPause();
            ((RootViewModel)ViewModel).IsVisible = false;

            // Keeps the handlers from running while the activity is paused.
            StopSubscribing();
        }

        protected override void OnStart()
        {
            base.OnStart();
            LoggerHelper.TraceView();
        }

        protected override void OnStop()
        {
            base.OnStop();
            LoggerHelper.TraceView();
        }


        /// <summary>
        /// async void because messenger handlers return nothing. The navigation messages are
        /// published only after the task from ShowAsync completes.
        /// </summary>
        async void LoginTooManyAttempts(LoginTooManyAttemptsMessage obj)
        {
            await Mvx.Resolve<IAlert>().ShowAsync(
                                    LocalStrings.LoginFailedErrorMessageTitle,
                                    LocalStrings.LoginTooManyAttemptsErrorMessage,
                                    LocalStrings.GenericOK);

            FailedAutoLoginAlertAction();
        }

        /// <summary>
        /// Unlike the other alert handlers, a time-out publishes nothing afterwards, so the user
        /// stays on the current screen.
        /// </summary>
        async void LoginTimeOut(TimedOutMessage obj)
        {
            await Mvx.Resolve<IAlert>().ShowAsync(
                                    LocalStrings.GenericServerErrorMessageTitle,
                                    LocalStrings.GenericServiceTimeOutMessage,
                                    LocalStrings.GenericOK);
        }

        /// <summary>
        /// The login screen is requested first. Then a stop message is published that this activity
        /// itself subscribes to, which leads to StopSubscribing. The local database is deleted
        /// last.
        /// </summary>
        void LoginFailed(AutoLoginFailedMessage obj)
        {
            _messenger.Publish(new ShowLoginScreenMessage(this));

            _messenger.Publish(new AutoLoginStopSubscribingMessage(this));
            Mvx.Resolve<ILocalDataStore>().DeleteDatabase();
        }

        async void ServerError(ServerErrorMessage obj)
        {
            await Mvx.Resolve<IAlert>().ShowAsync(
                                    LocalStrings.GenericServerErrorMessageTitle,
                                    LocalStrings.GenericServerErrorMessage,
                                    LocalStrings.GenericOK);

            FailedAutoLoginAlertAction();
        }

        /// <summary>
        /// LoginCloseMessage is published before ShowLoginScreenMessage.
        /// </summary>
        void FailedAutoLoginAlertAction()
        {
            _messenger.Publish(new LoginCloseMessage(this));
            _messenger.Publish(new ShowLoginScreenMessage(this));
        }

        /// <summary>
        /// Adapts the message callback to the parameterless cleanup.
        /// </summary>
        void StopSubscribing(AutoLoginStopSubscribingMessage obj) =>
            StopSubscribing();

        /// <summary>
        /// Each token is checked and then cleared. A second call, for example from OnPause after
        /// the stop message has already run this, therefore unsubscribes nothing.
        /// </summary>
        void StopSubscribing()
        {
            if (_serverErrorToken != null)
            {
                _messenger.Unsubscribe<ServerErrorMessage>(_serverErrorToken);
                _serverErrorToken = null;
            }

            if (_loginFailedToken != null)
            {
                _messenger.Unsubscribe<AutoLoginFailedMessage>(_loginFailedToken);
                _loginFailedToken = null;
            }

            if (_stopSubscribingToken != null)
            {
                _messenger.Unsubscribe<AutoLoginStopSubscribingMessage>(_stopSubscribingToken);
                _stopSubscribingToken = null;
            }

            if (_tooManyLoginAttemptsToken != null)
            {
                _messenger.Unsubscribe<LoginTooManyAttemptsMessage>(_tooManyLoginAttemptsToken);
                _tooManyLoginAttemptsToken = null;
            }

            if (_timeOutLoginToken != null)
            {
                _messenger.Unsubscribe<TimedOutMessage>(_timeOutLoginToken);
                _timeOutLoginToken = null;
            }
        }
    }
}
